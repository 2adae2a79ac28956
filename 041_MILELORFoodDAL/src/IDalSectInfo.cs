/*
 * Contract for bi_sectinfoParam records keyed by sect_no. Exists and Delete each come as a bare
 * sect_no overload and as a softid-scoped one. The other lookups take softid and return a string,
 * a bool, one model or a list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Dal数据层
    /// </summary>
    public interface IDalSectInfo
    {

        bool Exists(string sect_no);

        bool Exists(int softid, string sect_no);

        bool Add(bi_sectinfoParam model);

        bool Update(bi_sectinfoParam model);

        bool Delete(string sect_no);

        bool Delete(int softid, string sect_no);

        string GetSectTime(int softid);

        string GetSectName(int softid, string code);
        /// <summary>
        /// 判断是否在时间段内
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool GetSect(int softid, DateTime dt);

        bi_sectinfoParam GetSectModel(int softid);

        /// <summary>
        /// GetSect(int) returns a string, while GetSect(int, DateTime) returns bool, so the
        /// overload you pick decides the result type.
        /// </summary>
        string GetSect(int softid);

        /// <summary>
        /// Returns PageQueryResult directly and has no out count, unlike the GetPageLst methods of
        /// other contracts.
        /// </summary>
        PageQueryResult GetPageLst(bi_sectinfoParam criteria);

        List<bi_sectinfoParam> GetRedisData(int softid);
    }

}
