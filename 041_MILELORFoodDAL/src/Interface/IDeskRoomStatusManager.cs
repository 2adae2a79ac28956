using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Text;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 台位状态接口
    /// </summary>
    public interface IDeskRoomStatusManager
    {
        /// <summary>
        /// 是否主台 系统号，机构编码，台号，单据号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        bool IsMainDesk(int? softid, string branch_jg, string dr_no,string sheet_no);

        /// <summary>
        /// 是否主台 系统号，机构编码，台号，单据号 Command
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        MILELOR.DBUtility.CommandInfo IsMainDeskCommand(int? softid, string branch_jg, string dr_no, string sheet_no);

        /// <summary>
        /// 获取台位状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        List<bi_deskroom_statusParam> GetDeskRoomState(int? softid, string sheet_no,string dr_no);

        /// <summary>
        /// 获取台位状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        bi_deskroom_statusParam GetDeskRoomStateLast(int? softid, string sheet_no, string dr_no);


        /// <summary>
        /// 获取台位状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        bi_deskroom_statusParam GetDeskRoomState(int softid, string sheetNo);
        

        /// <summary>
        /// 判断台位是否合并
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        /// <param name="newdrno"></param>
        /// <returns></returns>
        bool CheckDeskRoomState(int? softid, string sheet_no, string dr_no, out string newdrno);

        /// <summary>
        /// 获取台号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        List<bi_deskroom_statusParam> GetdrnoToModel(int softid, string branch_no, string dr_no);

        /// <summary>
        /// 更新台位(仅结账更新附属台)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="real_amt"></param>
        /// <param name="desk_status"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Update(int? softid, string branch_jg, string dr_no, decimal? real_amt,string desk_status = "FD");

        /// <summary>
        /// Keyed by order number as well as table number; the status defaults to FD, like the
        /// overload keyed by amount.
        /// </summary>
        DBUtility.CommandInfo Update(int? softid, string branch_jg,string sheet_no, string dr_no, string desk_status = "FD");

        /// <summary>
        /// 更新台位
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(bi_deskroom_statusParam model);

        /// <summary>
        /// 更新台位
        /// </summary>
        /// <param name="master"></param>
        /// <param name="deskStatus"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Update(pos_master master, bi_deskroom_statusParam deskStatus);


        /// <summary>
        /// 结账时，转换count=0的台位数据
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Update1(bi_deskroom_statusParam desk);

        /// <summary>
        /// 更新台位表
        /// </summary>
        /// <param name="SaleDesk"></param>
        /// <param name="Find"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Update(pos_saledesk SaleDesk, bool Find = false);

        /// <summary>
        /// 更新记录到历史表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Bak(bi_deskroom_statusParam model);
        /// <summary>
        /// 删除记录到历史表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strSql"></param>
        /// <param name="parameters"></param>
        void Delete(bi_deskroom_statusParam model, ref StringBuilder strSql, ref MySql.Data.MySqlClient.MySqlParameter[] parameters);
        /// <summary>
        /// 删除记录到历史表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strSql"></param>
        /// <param name="parameters"></param>
        void Delete(bi_deskroom_statusParam model, ref StringBuilder strSql, ref global::System.Data.SqlClient.SqlParameter[] parameters);

        /// <summary>
        /// 获取计算开台时间
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="softid"></param>
        /// <returns></returns>
        string Getsign_time(string sheet_no, int softid);


        /// <summary>
        /// Returns the table number for an order and passes the open time back through the ref
        /// argument.
        /// </summary>
        string Getdr_no(string sheet_no, int softid, string dr_no, ref string sign_time);

        #region  人数统计

        /// <summary>
        /// True when a status row exists for this table in the branch; used for the head count
        /// before Add or Update.
        /// </summary>
        bool Exist(int softid, string branch_jg, string dr_no);
        /// <summary>
        /// 添加台位状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="desk_status"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        bool Add(int softid, string branch_jg, string dr_no, string desk_status, int nums);
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="desk_status"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        bool Update(int softid, string branch_jg, string dr_no, string desk_status, int nums);
        /// <summary>
        /// 批量预定 台位
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="desk_status"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        bool AddOrUpdate(int softid, string branch_jg, string dr_no, string desk_status, int nums);
        #endregion
    }
}
