/*
 * Links an item_id to one supplier's sup_no and sup_name.
 */
namespace MILELOR.Tools.Model
{
    public class bi_item_sup
    {
        public int item_id { set; get; }
        public string sup_no { set; get; }
        public string sup_name { get; set; }
    }
}
