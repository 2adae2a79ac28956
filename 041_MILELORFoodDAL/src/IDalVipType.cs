using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Member types are keyed by softid plus viptype_no.
    /// </summary>
    public interface IDalVipType
    {

        #region 检查存在, bool Exists(vip_type)
        /// <summary>
        /// 检查存在, bool Exists(vip_type)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        bool Exists(int softid, string viptype_no);
        #endregion 检查存在, bool Exists(vip_type)

        #region 获取一个会员类别, vip_typeinfo GetSingle(int softid, string viptype_no)
        /// <summary>
        /// 获取一个会员类别
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        vip_typeinfo GetSingle(int softid,string viptype_no);
        #endregion 获取一个会员类别, vip_typeinfo GetSingle(int softid, string viptype_no)

        #region 获取会员类别, List<vip_typeinfo> Get(int softid)
        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <param name="softid">softid</param>
        /// <returns></returns>
        List<vip_typeinfo> Get(int softid);
        #endregion 获取会员类别, List<vip_typeinfo> Get(int softid)
    }
}
