/*
 * Picks and lists pos_sortcls rows and forwards desk status writes. GetRownumNo asks Get(softid,
 * num) for the row with the smallest man_nums that is at least num. If that yields nothing, it
 * falls back to Get(softid), the row with the largest man_nums, and wraps the list in a BizResult.
 * Get(condition) lists all rows or joins them with bi_deskroom and bi_deskroom_status. The
 * status_softid it returns tells Sortcls_Update whether to add or update a status row through
 * DeskRoomStatusManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Utility;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL
{
/// <summary>
/// 数据访问类:SortClsManager
/// </summary>
public class SortClsManager:ISortClsManager
{
	public SortClsManager()
	{ }

    /// <summary>
    /// A new DeskRoomStatusManager is created on every read; no instance is kept between calls.
    /// </summary>
    public IDeskRoomStatusManager DeskRoomStatusManager
    {
        get
        {
            return new DeskRoomStatusManager();
        }
    }


    /// <summary>
    /// 根据人数num查询,取座位数大于等于该人数的最小餐位类型
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public List<pos_sortcls> Get(int softid,int num)
    {
        // Example: with man_nums values 2, 4 and 8, num 5 returns the row with 8, and num 10
        // returns nothing, which makes GetRownumNo fall back.
        string sql = string.Format(@"select  sortcls_no,sortcls_bef from pos_sortcls
                                            where man_nums>={0}  order by man_nums limit 1  ", num);
        try
        {
            DataTable oDt = DBHelperMySQL.QueryTable(sql);
            // A row whose first column, sortcls_no, is null or empty counts as no result and
            // yields an empty list.
            if (oDt != null && oDt.Rows.Count > 0 && !string.IsNullOrEmpty(Utils.ToStringEx(oDt.Rows[0][0])))
            {
                return JsonHelp.DataTableChangeList<pos_sortcls>(oDt);
            }
            return new List<pos_sortcls>();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// 默认的查询方法，如果没有找到人数大的，则找最大的桌子位置数
    /// </summary>
    /// <param name="softid"></param>
    /// <returns></returns>
    public List<pos_sortcls> Get(int softid)
    {
        string sql = @"select   sortcls_no,sortcls_bef from pos_sortcls order by man_nums desc limit 1 ";
        try
        {
            DataTable oDt = DBHelperMySQL.QueryTable(sql);
            if (oDt != null && oDt.Rows.Count > 0 && !string.IsNullOrEmpty(Utils.ToStringEx(oDt.Rows[0][0])))
            {
                return JsonHelp.DataTableChangeList<pos_sortcls>(oDt);
            }
            return new List<pos_sortcls>();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// 查询桌位类型
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public List<pos_sortcls> Get(pos_sortcls condition)
    {
        StringBuilder strSql = new StringBuilder();

        // IsFind returns every pos_sortcls row ordered by sort_id and ignores all other filters.
        if (condition.IsFind)
        {
            strSql.Append(" select * from   pos_sortcls order by sort_id");
        }
        else
        {
            string dr_no = string.Empty;
            // dr_no and sortcls_no narrow the list only when non-empty; each is escaped and
            // appended as an extra AND clause.
            if (!string.IsNullOrEmpty(condition.dr_no))
            {
                dr_no = " and b.dr_no='" + MySqlHelper.EscapeString(condition.dr_no) + "'";
            }
            string sortcls_no = string.Empty;
            if (!string.IsNullOrEmpty(condition.sortcls_no))
            {
                sortcls_no = " and  a.sortcls_no='" + MySqlHelper.EscapeString(condition.sortcls_no) + "'";
            }

            // The inner join keeps only sortcls rows that have a bi_deskroom row, and b.branch_jg
            // is matched against condition.sheetNo. The left join also keeps rooms with no
            // bi_deskroom_status row, whose status_softid comes back null, alongside rooms whose
            // desk_status is 'JH' or empty. Rooms with dr_status '00' are left out.
            strSql.AppendFormat(@"select a.*,b.dr_no,b.dr_name ,c.softid as status_softid,c.desk_status
                             from  pos_sortcls as a 
                            inner join bi_deskroom as b 
                            on a.sortcls_no=b.sortcls_no and a.softid=b.softid 
                            left join bi_deskroom_status as c 
                            on b.dr_no=c.dr_no and b.softid=c.softid
                            where a.softid={0}  and b.branch_jg='{1}' and dr_status != '00'  
                            and ( c.desk_status='JH' or c.desk_status is null or c.desk_status='') 
                            {2}  {3}  order by a.sortcls_no", condition.softid, MySqlHelper.EscapeString(condition.sheetNo ?? string.Empty), dr_no, sortcls_no);

        }


        DataTable oDt = DBHelperMySQL.QueryTable(strSql.ToStringEx());
        if (oDt != null)
        {
            return JsonHelp.DataTableChangeList<pos_sortcls>(oDt);
        }
        // null is returned only when QueryTable returns null; an empty table gives an empty list.
        return null;
    }


    /// <summary>
    /// 取座位数最小的餐位类型 这个是根据人数查询
    /// </summary>
    /// <param name="softid"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public Model.BizResult GetRownumNo(int softid, int num)
    {

        Model.BizResult oResult = new BizResult();
        oResult.bResult = false;
        try
        {
            List<pos_sortcls> oSortInfos = this.Get(softid, num);
            if (oSortInfos.Count<= 0)
            {
                oSortInfos = this.Get(softid);
            }
           
            if (oSortInfos.Count > 0)
            {
                oResult.bResult = true;
                oResult.oResult = oSortInfos;
            }
        }
        catch (Exception ex)
        {

            // Errors are logged and reported in errMsg instead of being thrown, so callers must
            // check bResult.
            oResult.bResult = false;
            oResult.errMsg = ex.Message;
            Log.WriteLog(this.GetType(), ex);
        }
        return oResult;
    }

    /// <summary>
    /// 新增或修改单个桌子的状态
    /// </summary>
    /// <param name="SortInfo"></param>
    /// <returns></returns>
    public bool Sortcls_Update(pos_sortcls SortInfo)
    {
        if (SortInfo == null)
        {
            return false;
        }

        // status_softid comes from the left join in Get(condition): null means the room has no
        // bi_deskroom_status row yet, so one is added; otherwise the existing row is updated.
        if (!SortInfo.status_softid.HasValue)
        {
            return DeskRoomStatusManager.Add(SortInfo.softid, SortInfo.sheetNo, SortInfo.dr_no, SortInfo.desk_status, SortInfo.nums);
        }
        else
        {
            return DeskRoomStatusManager.Update(SortInfo.softid, SortInfo.sheetNo, SortInfo.dr_no, SortInfo.desk_status, SortInfo.nums);
        }
    }

}

}
