/*
 * A parameter holder with auto-properties and no logic, in which only softid is nullable and
 * pageIndex starts at 0.
 */
namespace MILELOR.Mobile.Model
{
    public class vipSaleFlowParam
    {
        public int? softid { get; set; }

        public string vip_no { get; set; }

        public int pageIndex { get; set; }

    }

}
