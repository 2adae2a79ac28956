using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Table operations; most give back a reason string through an out parameter next to the bool.
    /// </summary>
    public interface IDesk
    {

        #region UnionDesk 并桌，将指定前面的桌台合并到后面的桌台下 ---
        /// <summary>
        ///并桌，将指定前面的桌台合并到后面的桌台下
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        bool UnionDesk(DeskParam condition, out string err);

        #endregion

        #region SplitDesk 拆桌 ---
        /// <summary>
        /// 拆桌,unionpre :被并桌的桌台 unionbak:被并桌子的桌台
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        bool SplitDesk(DeskParam condition, out string msg);
        #endregion

        /// <summary>
        /// Gives the table-status rows of a merged group.
        /// </summary>
        List<bi_deskroom_statusParam> GetUnionDeskInfo(DeskParam condition);
        /// <summary>
        /// Gives the sales of a merged group, one PosSaleParam for each sheet.
        /// </summary>
        List<PosSaleParam> GetUnionDeskSale(DeskParam condition);
        /// <summary>
        /// 是否存在临时订单明细
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        bool IsTmpOrderDetail(DeskParam condition, out string drs);
        #region OrderLock 整单锁定 ---
        /// <summary>
        /// 锁台
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        bool OrderLock(DeskParam condition, out string message);
        #endregion

        #region OrderLock 整单解锁 ---
        /// <summary>
        /// 整单解锁
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        bool OrderLock_Del(DeskParam condition, out string message);
        #endregion

        #region IsOrderLock 是否整单锁定 ---
        /// <summary>
        /// 是否整单锁定
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        bool IsOrderLock(DeskParam condition, out string message);
        #endregion

        /// <summary>
        /// The out value holds the count reported by the query.
        /// </summary>
        List<pos_master> GetMasterLst(DeskParam condition, out int iPageSize);

        /// <summary>
        /// 多桌并成一桌(只针对点单之后的并桌,相应的桌台状态、订单状态必须为锁台，再换台才有效）
        /// </summary>
        /// <param name="condition">实体对象</param>
        /// <param name="err"></param>
        /// <returns></returns>
        bool UnionMoreDeskToOne(DeskParam condition, out string err);

        /// <summary>
        /// 多桌并成一桌(只针对点单之后的并桌,相应的桌台状态、订单状态必须为锁台，再换台才有效）
        /// </summary>
        /// <param name="condition">实体对象</param>
        /// <param name="UnionSheetNo">返回被拆的各个单号</param>
        /// <param name="err"></param>
        /// <returns></returns>
        bool ReUnionMoreDeskToOne(DeskParam condition, out List<string> UnionSheetNo, out string err);
    }
}
