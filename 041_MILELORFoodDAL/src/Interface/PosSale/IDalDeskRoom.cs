/*
 * Declares data access for desk records within a branch. It covers add, batch add, update and
 * delete keyed by softid, branch_jg and dr_no. It also has existence checks for a desk, a sale
 * area and a room type, and name, type, summary and paged list queries.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL.Interface.PosSale
{
    public interface IDalDeskRoom
    {
        /// <summary>
        /// GetMaxNo takes only softid, with no branch argument, unlike Exists and Delete.
        /// </summary>
        string GetMaxNo(int softid);

        bool Exists(int softid, string branch_jg, string dr_no);

        bool Add(bi_deskroomParam model);

        void BatchAdd(List<bi_deskroomParam> models);

        bool Update(bi_deskroomParam model);

        bool Delete(int softid, string branch_jg, string dr_no);

        bool ExistsSaleArea(int softid, string branchNo, string saleAreaNo);

        bool ExistsRoomType(int softid, string branchNo, string drtypeNo);
        /// <summary>
        /// The summary and name queries take a whole bi_deskroomParam as their filter.
        /// </summary>
        DataTable GetDeskSum(bi_deskroomParam condition);

        string GetDeskName(bi_deskroomParam condition);
        /// <summary>
        /// 台号获取台位类型
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        string GetDrtypeNoInfo(int softid, string dr_no);
        /// <summary>
        /// 台位信息列表
        /// </summary>
        /// <param name="param"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        List<bi_deskroomParam> GetPageLst(bi_deskroomParam param, out int iPageSize);
        List<bi_deskroomParam> GetRedisData(int softid);


    }
}
