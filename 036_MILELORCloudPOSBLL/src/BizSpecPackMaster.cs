/*
 * Passes pack-master lookups to DalSpecPackMaster: a single master by id is limited to
 * SysPara.softid, while the list and count use the caller's bi_itemparam unchanged.
 */
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSpecPackMaster
    {

        DalSpecPackMaster dalSpecPack = new DalSpecPackMaster();
        public bi_item GetSpecPackMaster(int masterId)
        {
           return  dalSpecPack.GetSpecPackMaster(SysPara.softid, masterId);
        }

        public List<bi_item> GetSpecPackMasterModel(bi_itemparam param)
        {
            return dalSpecPack.GetSpecPackMasterModel(param);
        }

        public int GetSpecPackMasterCount(bi_itemparam param)
        {
            return dalSpecPack.GetSpecPackMasterCount(param);
        }
    }
}
