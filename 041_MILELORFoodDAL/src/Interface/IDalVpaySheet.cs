/*
 * Declares insert, paged read and delete of vpay sheet records, all taking a
 * pos_t_vpay_sheetParam.
 */
using System.Data.SqlClient;

using MILELOR.Food.Model;
using MILELOR.Food.Model.Vpay;

using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalVpaySheet
    {
        //增加数据
        bool InsertVpaySheet(pos_t_vpay_sheetParam vpay);

        PageQueryResult<pos_t_vpay_sheetParam> GetVpaySheet(pos_t_vpay_sheetParam param);

        bool DeleteVpaySheet(pos_t_vpay_sheetParam vpay);
    }
}
