/*
 * Contract for vip_infoParam records: insert one, list by condition, and a bool existence check by
 * softid and vipNo.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 会员客户
    /// </summary>
    public interface IDalVPayVipInfo
    {
        bool Insert(vip_infoParam condition);

        List<vip_infoParam> GetList(vip_infoParam condition);

        bool Exists(int softid, string vipNo);
    }
}
