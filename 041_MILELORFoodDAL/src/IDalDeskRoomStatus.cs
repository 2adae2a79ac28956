using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;


namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Table (desk) status operations: opening, joining, splitting, moving and locking.
    /// </summary>
    public interface IDalDeskRoomStatus
    {
        /// <summary>
        ///  增加一条台桌状态
        /// </summary>
        bool Add(bi_deskroom_statusParam model);

        /// <summary>
        ///  增加一条台桌状态
        /// </summary>
        List<CommandInfo> WeCharAdd(bi_deskroom_statusParam model);

        /// <summary>
        /// 更新台桌状态
        /// </summary>
        bool Update(bi_deskroom_statusParam model);

        /// <summary>
        /// 拼台操作
        /// </summary>
        bool UnionDesk(bi_deskroom_statusParam model, out string ErrMsg);

        /// <summary>
        /// 查询拼台信息
        /// </summary>
        List<bi_deskroom_statusParam> GetUnionSheetNo(bi_deskroom_statusParam model);

        /// <summary>
        /// 清除拼台信息
        /// </summary>
        bool ClearUnionbak(int softid, string branch_jg, string sheet_no);

        /// <summary>
        /// 拆台操作
        /// </summary>
        bool SplitDesk(bi_deskroom_statusParam model, out string msg);

        /// <summary>
        /// 拆台并保存拼台
        /// </summary>
        bool SplitRetainDesk(bi_deskroom_statusParam model, out string msg);

        /// <summary>
        /// 台桌并台锁定
        /// </summary>
        bool UpdateDeskLock(bi_deskroom_statusParam model);

        /// <summary>
        /// 换台
        /// </summary>
        bool ChangeDesk(bi_deskroom_statusParam model);

        /// <summary>
        /// 转台
        /// </summary>
        bool TurnDesk(bi_deskroom_statusParam model);

        /// <summary>
        /// 转菜
        /// </summary>
        List<CommandInfo> MoveVegetables(pos_detail detail, int flow_id, int softid, string sheet_no, string dr_no, string mainsheet_no, out string ErrMsg);

        /// <summary>
        /// 修改台位人数
        /// </summary>
        bool UpdatePeopleNum(bi_deskroom_statusParam model);

        /// <summary>
        /// 删除桌台
        /// </summary>
        BizResult Delete(bi_deskroom_statusParam model);

        /// <summary>
        /// 开台
        /// </summary>
        bool OpenDesk(bi_deskroom_statusParam model);

        /// <summary>
        /// 并台
        /// </summary>
        bool JoinDesk(bi_deskroom_statusParam model);

        /// <summary>
        /// 获取是否锁台
        /// </summary>
        string GetDeskLock(bi_deskroom_statusParam model);

        /// <summary>
        /// 更新台桌状态
        /// </summary>
        bool UpdateDesk_Status(bi_deskroom_statusParam model);

        /// <summary>
        /// 获取台桌状态
        /// </summary>
        bi_deskroom_statusParam GetDeskStatus(bi_deskroom_statusParam model);

        /// <summary>
        ///  检查台桌是否可用
        /// </summary>
        BizResult GetDeskQty(bi_deskroom_statusParam condition);

        /// <summary>
        /// 获取台号
        /// </summary>
        string Get_dr_no(string tf_no, int softid);

        /// <summary>
        /// Status of a single table.
        /// </summary>
        bi_deskroom_statusParam GetDeskRoom_Status(bi_deskroom_statusParam param);

        /// <summary>
        /// Returns paged status rows.
        /// </summary>
        PageQueryResult<bi_deskroom_statusParam> GetSlaveDeskRoom_Status(bi_deskroom_statusParam param);

        /// <summary>
        /// Returns paged status rows.
        /// </summary>
        PageQueryResult<bi_deskroom_statusParam> GetListDeskRoom_Status(bi_deskroom_statusParam param);

        /// <summary>
        /// 获取分页数据
        /// </summary>
        List<bi_deskroom_statusParam> GetPageLst(bi_deskroom_statusParam condition, out int iPageSize);

        /// <summary>
        /// Tells whether the table is in a retained join.
        /// </summary>
        bool IsUnionRetaindesk(bi_deskroom_statusParam model);
    }
}
