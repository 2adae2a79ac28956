using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 销售上传: one sale as it is sent to the server.
    /// </summary>
    public class saleUpdata
    {
        public pos_master master { get; set; }
        public List<pos_detail> detail { get; set; }
        public List<pos_pay> pay { get; set; }
        public List<pos_detailtaste> tastes { get; set; }
        public List<pos_payment> payment { get; set; }
        public List<pos_zksale> zksales { get; set; }
        public List<pos_t_vpay_sheet> vpay { get; set; }
        public List<pos_zkbarcode> zkCodes { get; set; }
        public pos_poison poison { get; set; }
        public int DataClearVerion { get; set; }
    }
}
