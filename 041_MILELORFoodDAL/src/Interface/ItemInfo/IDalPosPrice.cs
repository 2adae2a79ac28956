/*
 * Declares price lookups scoped by softid: sale and discount prices as DataTable rows built from a
 * SalePriceParam, VIP type rows, and bi_sizeParam size prices.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL.Interface.ItemInfo
{
    public interface IDalPosPrice
    {
        DataTable GetunTypePosSalePrice(SalePriceParam param);
        DataTable GetVipType(int softid, string viptype_no);
        DataTable GetAllZKPrice(SalePriceParam param);
        bi_sizeParam GetSizePrice(int softid, int item_id, string item_size);
        List<bi_sizeParam> GetAllSizePrice(int softid);
        List<bi_sizeParam> GetRedisData(int softid);
    }
}
