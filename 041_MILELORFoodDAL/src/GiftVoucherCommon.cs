/*
 * Converts voucher DataTables into vip_trading_stampParam lists in two ways. One is a general
 * conversion handed to JsonHelp.DataTableChangeList. The other is a hand-written mapping for
 * tables that carry a fixed set of five columns.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 金额抵值券
    /// </summary>
    public class GiftVoucherCommon : BaseCommon
    {
        #region DataTableToModel
        protected virtual List<vip_trading_stampParam> ToModel(DataTable dts)
        {
            // Null or empty tables skip the helper and return a new empty list.
            if (dts?.Rows?.Count > 0)
            {
                return MILELOR.Utility.JsonHelp.DataTableChangeList<vip_trading_stampParam>(dts);
            }
            return new List<vip_trading_stampParam>();
        }
        /// <summary>
        /// 不存在优惠编号的表格转换
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected virtual List<vip_trading_stampParam> DataRowToNoTokenNum(DataTable dts)
        {
            List<vip_trading_stampParam> _vip_trading_stamp = new List<vip_trading_stampParam>();
            vip_trading_stampParam _model = new vip_trading_stampParam();
            // The table must not be null, since its Rows are enumerated directly. cp_name, softid,
            // cp_value, cp_type and low_amt must all be present, and the other properties of each
            // object stay at their defaults.
            foreach (DataRow dr in dts.Rows)
            {
                _model = new vip_trading_stampParam();

                _model.cp_name = dr["cp_name"].ToStringEx();
                _model.softid = dr["softid"].ToIntEx();
                _model.cp_value = dr["cp_value"].ToDecimal();
                _model.cp_type = dr["cp_type"].ToStringEx();
                _model.low_amt = dr["low_amt"].ToDecimal();
                _vip_trading_stamp.Add(_model);
            }
            return _vip_trading_stamp;
        }
        #endregion


    }

}
