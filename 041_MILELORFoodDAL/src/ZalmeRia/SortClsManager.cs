/*
 * Reads pos_sortcls rows for a shop and writes desk room status. GetRownumNo picks the row with
 * the smallest man_nums that still fits a head count and, if none fits, falls back to the row with
 * the largest man_nums. The pos_sortcls overload of Get either lists all rows or joins them to
 * bi_deskroom and bi_deskroom_status to find rooms that are free by status. Sortcls_Update writes
 * a row's status through DeskRoomStatusManager, adding a status row or updating the existing one
 * depending on whether that join found one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model.RowNumber;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model; using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using System.Data.Common;

namespace MILELOR.Food.DAL.ZalmeRia {
    public class SortClsManager : ISortClsManager {
        /// <summary>
        /// Each access creates a new DeskRoomStatusManager; no instance is kept between calls.
        /// </summary>
        public IDeskRoomStatusManager DeskRoomStatusManager {
            get {
                return new DeskRoomStatusManager();
            }
        }

        #region 获取预约号
        /// <summary>
        /// 根据当前人数获取预约
        /// </summary>
        /// <param name="num">人数</param>
        /// <returns></returns>
        public List<pos_sortcls> Get(int softid, int num) {
            // Takes the first row by ascending man_nums among those with man_nums at least num, so
            // with capacities 4, 6 and 10 and num 5, the row with 6 is chosen.
            string sql = string.Format(@"select top 1 sortcls_no,sortcls_bef from pos_sortcls
                                                    where softid={1} and man_nums>={0}  order by man_nums  ", num, softid);
            try {
                DataTable tb = new DbHelper(softid).QueryTable(sql);
                // A row is returned only if its first column, sortcls_no, is non-empty; otherwise
                // the result is an empty list, not null.
                if (tb != null && tb.Rows.Count > 0 && !string.IsNullOrEmpty(tb.Rows[0][0].ToStringEx())) {
                    return tb.DataTableChangeList<pos_sortcls>();
                }
                return new List<pos_sortcls>();
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// 根据当前人数获取的最大号预约
        /// </summary>
        /// <param name="softid">门店ID</param>
        /// <returns></returns>
        public List<pos_sortcls> Get(int softid) {
            // Orders by man_nums descending, so the row with the largest capacity is returned.
            string sql = string.Format(@"select top 1  sortcls_no,sortcls_bef from pos_sortcls where softid={0} order by man_nums desc", softid);
            try {
                DataTable tb = new DbHelper(softid).QueryTable(sql);
                if (tb != null && tb.Rows.Count > 0 && !string.IsNullOrEmpty(tb.Rows[0][0].ToStringEx())) {
                    return tb.DataTableChangeList<pos_sortcls>();
                }
                return new List<pos_sortcls>();
            } catch (Exception) {
                throw;
            }
        }
        #endregion

        #region 获取预约单
        /// <summary>
        /// 获取预约单信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<pos_sortcls> Get(pos_sortcls condition) {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            DataTable table = null;
            // With IsFind set, every row of the shop is returned ordered by sort_id, and no
            // parameters are used.
            if(condition.IsFind) {
                strSql.Append(string.Format(" select * from   pos_sortcls where softid={0} order by sort_id",condition.softid));
            } else {
                string dr_no = string.Empty;
                if(!string.IsNullOrEmpty(condition.dr_no)) {
                    dr_no = " and b.dr_no=@dr_no";
                    parameters.Add(new SqlParameter("@dr_no", condition.dr_no));
                }
                string sortcls_no = string.Empty;
                if(!string.IsNullOrEmpty(condition.sortcls_no)) {
                    sortcls_no = " and  a.sortcls_no=@sortcls_no";
                    parameters.Add(new SqlParameter("@sortcls_no", condition.sortcls_no));
                }
                // The branch_jg filter value is taken from condition.sheetNo.
                parameters.Add(new SqlParameter("@branch_jg", Utils.ToStringEx(condition.sheetNo)));
                // The left join keeps rooms with no status row, and these count as available
                // together with rooms whose status is 'JH' or empty. Rooms with dr_status '00' are
                // left out, and the optional dr_no and sortcls_no filters go in at {1} and {2}.
                strSql.AppendFormat(@"select a.*,b.dr_no,b.dr_name ,c.softid as status_softid,c.desk_status
                                     from  pos_sortcls as a 
                                    inner join bi_deskroom as b 
                                    on a.sortcls_no=b.sortcls_no and a.softid=b.softid 
                                    left join bi_deskroom_status as c 
                                    on b.dr_no=c.dr_no and b.softid=c.softid
                                    where a.softid={0}  and b.branch_jg=@branch_jg and dr_status != '00'  
                                    and ( c.desk_status='JH' or c.desk_status is null or c.desk_status='') 
                                    {1}  {2}  order by a.sortcls_no"
                        , condition.softid, dr_no, sortcls_no);
            }
            table = new DbHelper(condition.softid).QueryTable(strSql.ToString(), parameters.ToArray());
            if(table != null) {
                return table.DataTableChangeList<pos_sortcls>();
            }
            // Returns null only when QueryTable gives no table, unlike the other Get overloads,
            // which return an empty list.
            return null;
        }
        #endregion

        /// <summary>
        /// 根据条件获取流水号
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public BizResult GetRownumNo(int softid, int num) {
            BizResult rs = new BizResult();
            rs.bResult = false;
            try {
                List<pos_sortcls> list = Get(softid, num);
                // Falls back when no row fits: if the largest man_nums is 10 and num is 12, the
                // first query finds nothing and the row with 10 is returned.
                if(list.Count <= 0) {
                    list = Get(softid);
                }
                if(list.Count > 0) {
                    rs.bResult = true;
                    rs.oResult = list;
                }
            } catch(Exception ex) {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return rs;
        }

        /// <summary>
        /// 更新预约单信息-用于项目合并数据
        /// </summary>
        /// <param name="SortInfo">预约单信息</param>
        /// <returns>是否成功</returns>
        public bool Sortcls_Update(pos_sortcls SortInfo) {
            if(SortInfo == null) return false;

            // status_softid comes from the left-joined bi_deskroom_status in the Get query, so
            // null means the room has no status row yet and one is added; otherwise the existing
            // row is updated.
            if(SortInfo.status_softid == null)
                return DeskRoomStatusManager.Add(SortInfo.softid, SortInfo.sheetNo, SortInfo.dr_no, SortInfo.desk_status, SortInfo.nums);
            else
                return DeskRoomStatusManager.Update(SortInfo.softid, SortInfo.sheetNo, SortInfo.dr_no, SortInfo.desk_status, SortInfo.nums);
        }
    }
}
