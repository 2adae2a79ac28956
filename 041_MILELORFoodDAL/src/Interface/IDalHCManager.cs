/*
 * Declares pos_hcflow rows keyed by softid, sheet number and sheet sort. Add, Update, Delete,
 * deskHCUpdate and CancelHCUpdate return CommandInfo objects instead of result flags, while
 * DeleteHCInfo returns nothing. The reads cover existence checks, per-sheet lists, paged DeskModel
 * lists and a GetRedisData list per softid.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalHCManager
    {
        /// <summary>
        /// MaxNum is passed by ref, so the caller supplies a value and may receive a changed one
        /// alongside the returned string.
        /// </summary>
        string GetHC_Number(int softid, ref int MaxNum);

        CommandInfo Delete(pos_hcflow hcflow);

        CommandInfo Add(pos_hcflow hcflow, int flow_id);

        CommandInfo Add(pos_hcflow hcflow);

        CommandInfo Update(pos_hcflow hcflow, bool Find);

        /// <summary>
        /// 临时包房编辑更改当前桌台
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        CommandInfo deskHCUpdate(pos_hcflow hcflow);

        /// <summary>
        /// Exist takes nullable ints, unlike ISFindHCInfo below, which takes plain ints with a
        /// defaulted sort.
        /// </summary>
        bool Exist(int? softid, string sheet_no, int? sheet_sort);

        bool ISFindHCInfo(int softid, string sheet_no, int sheet_sort = -1);

        List<pos_hcflow> GetLst(int softid, string sheetNo);
        /// <summary>
        /// 多条包厢信息(默认查询最后一条)
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        List<pos_hcflow> GetHCInfo(pos_hcflow hcflow);

        CommandInfo CancelHCUpdate(pos_hcflow hcflow);

        void DeleteHCInfo(pos_hcflow condition);

        List<DeskModel> GetPageLst(pos_hcflow condition, out int iPageSize);

        /// <summary>
        /// pos_hcflow获取最后的DESK包厢信息，不按序号查询
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        List<pos_hcflow> GetRedisData(int softid);
    }
}
