/*
 * One detail line of an upload batch. It holds string fields for the batch, flow, item, name,
 * quantity, color_no and cm_no, plus a decimal unit_factor. Each field sits behind a plain get/set
 * with no checks.
 */
namespace MILELOR.Mobile.Model
{
    public class pda_t_upload_detail
    {
        private string _enter_batch;
        public string enter_batch
        {
            get { return _enter_batch; }
            set { _enter_batch = value; }
        }
        private string _flow_id;
        public string flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// item_qty is a string, so quantities are not parsed or validated here, while unit_factor
        /// below is numeric.
        /// </summary>
        private string _item_qty;
        public string item_qty
        {
            get { return _item_qty; }
            set { _item_qty = value; }
        }
        private string _color_no;
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        private string _cm_no;
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        /// <summary>
        /// bi_t_item_unit starts its unit_factor at 1, but this one has no initializer and reads 0
        /// until set.
        /// </summary>
        private decimal _unit_factor;
        public decimal unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
    }
}
