/*
 * Adds a member name to pos_master, and defines a separate holder for member-storage print
 * details.
 */
namespace MILELOR.Cloud.POS.Model
{
    [System.Serializable]
    public class pos_master_vip : pos_master
    {
        public string vip_name { get; set; }
    }

    public class VipStorePrintData
    {

        public string title { get; set; }

        public string sale_man { get; set; }

        public string sale_man_name { get; set; }

        public bool is_out_print { get; set; }
    }
}
