/*
 * Declares storage-record access keyed by softid, VIP number and item id: InsertStorage and
 * PickUpGoods return success plus a message through an out parameter, while the lookups read
 * orders, stored entries, item names, decimal quantities and VIP numbers.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Storage;
namespace MILELOR.Food.DAL
{
    public interface IStorage
    {
        string GetOrder(pos_storage_detail condition);

        bool InsertStorage(pos_storage_detail deatil, out string Message);

        pos_storage_detail GetStorage(pos_storage_detail deatil);

        string GetItemName(int softid, int itemId);

        decimal GetStorageQty(int softid, string vipNo, int itemId);

        bool PickUpGoods(pos_storage_detail deatil, out string Message);

        bool IsFind(pos_storage_detail deatil);

        string GetVipNo(pos_storage_detail deatil);
    }
}
