/*
 * Request for stored-value bonus settings: fullAmt plus softId copied from SysParam when the
 * object is built.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 获取储值赠送参数
    /// </summary>
   public class VipStoreGiveParam
    {
        public decimal fullAmt { get; set; }
        public int softId { get; set; } = SysParam.softId;
    }
}
