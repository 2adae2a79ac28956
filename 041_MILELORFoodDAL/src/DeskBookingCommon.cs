/*
 * Converts booking query results into typed lists through JsonHelp.DataTableChangeList, with each
 * virtual method picking the target model type so derived classes can override either mapping.
 */
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 预约记录操作优化 公共方法(服务器的公共方法)
    /// </summary>
    public class DeskBookingCommon : BaseCommon
    {
        protected virtual List<bi_bookingdesk_masterParam> ToMasterModel(DataTable dt)
        {
           return JsonHelp.DataTableChangeList<bi_bookingdesk_masterParam>(dt);
        }
        protected virtual List<bi_cmpy_masterParam> ToDetailModel(DataTable dt)
        {
            return JsonHelp.DataTableChangeList<bi_cmpy_masterParam>(dt);
        }
    }
}
