/*
 * Holds the fields of one printed label. RunLabelPrint fills one per unit and copy, and they are
 * serialized to JSON inside LabelDataset.Records. Most members are plain auto-properties, while
 * add_amt and vipdesk_prc use backing fields. vipdesk_prc starts at 0 rather than null. qtyshort
 * holds the total quantity and the label's number as "total/number", and taste and deal_taste hold
 * space-separated taste texts of types 02 and 01.
 */
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class LabelDetail
    {
        public string sheet_no
        {
            set;
            get;
        }

        public string dr_name
        {
            set; get;
        }

        public string title1
        {
            set;
            get;
        }

        public string item_barcode
        {
            set;
            get;
        }
        public string item_name
        {
            set;
            get;
        }

        public decimal? sale_prc
        {
            set;
            get;
        }

        private decimal? _add_amt;

        public decimal? add_amt
        {
            set
            {
                _add_amt = value;
            }
            get
            {
                return _add_amt;
            }
        }

        private decimal? _vipdesk_prc = 0;

        public decimal? vipdesk_prc
        {
            set
            {
                _vipdesk_prc = value;
            }
            get
            {
                return _vipdesk_prc;
            }
        }

        public string print_date
        {
            set;
            get;
        }

        public string tablet_no
        {
            set;
            get;
        }

        public string taste
        {
            set;
            get;
        }

        public string deal_taste
        {
            set;
            get;
        }

        public string qtyshort
        {
            set;
            get;
        }

        public string pos_memo
        {
            set;
            get;
        } //备注
    }

}
