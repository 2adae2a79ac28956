/*
 * Manages a restaurant's waiting-queue records in the pos_sortdata_local MySQL table: issuing
 * queue numbers, counting tables ahead of a number, updating status flags, listing waiting entries
 * and checking whether a number is in use. Each public call without an explicit date derives a
 * queue day first: today's yyyy-MM-dd, or yesterday's when DalSectInfo.GetSect returns false for
 * the current moment, so records written late at night stay grouped with the earlier day. Issuing
 * a number runs in order: SortClsManager.GetRownumNo picks the table class by party size,
 * GetRownumNo finds that class's highest number on the queue day, and the insert stores prefix
 * plus the next padded number. Row-to-model mapping comes from the SortDataCommon base class.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    public class SortDataManager : SortDataCommon, ISortDataManager
    {

        /// <summary>
        /// 特殊时间段管理实体
        /// </summary>
        public IDalSectInfo DalSectInfo
        {
            get
            {
                return new MILELOR.Food.DAL.ItemInfo.DalSectInfo();
            }
        }

        /// <summary>
        /// Like DalSectInfo, returns a fresh SortClsManager on every access.
        /// </summary>
        public ISortClsManager SortClsManager
        {
            get
            {
                return new SortClsManager();
            }
        }

        /// <summary>
        /// 排队
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <returns></returns>
        public bool Add(pos_sortdata_local SortInfo, string sort_date)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            strSql.Append("insert into pos_sortdata_local(");
            strSql.Append("rownum_no,create_date,sortcls_no,sort_date,man_nums,cust_name,cust_tel,is_use,is_up,is_phone)");
            strSql.Append(" values (");
            strSql.Append("@rownum_no,NOW(),@sortcls_no,@sort_date,@man_nums,@cust_name,@cust_tel,0,0,0)");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@rownum_no", MySqlDbType.VarChar,5),
					new MySqlParameter("@sortcls_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@man_nums", MySqlDbType.Int32,10),
					new MySqlParameter("@cust_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@cust_tel", MySqlDbType.VarChar,50),
					new MySqlParameter("@sort_date", MySqlDbType.VarChar,10)};
            parameters[0].Value = SortInfo.rownum_no;
            parameters[1].Value = SortInfo.sortcls_no;
            parameters[2].Value = SortInfo.man_nums;
            parameters[3].Value = SortInfo.cust_name;
            parameters[4].Value = SortInfo.cust_tel;
            parameters[5].Value = sort_date;
            return Convert.ToInt32(DBHelperMySQL.ExecuteSql(MILELOR.Utility.Utils.ToStringEx(strSql), parameters)) > 0;
        }

        /// <summary>
        /// 排队
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <returns></returns>
        public bool Add(pos_sortdata_local SortInfo, ref string msg)
        {
            if (SortInfo == null)
            {
                msg = "数据不存在！";
                return false;
            }

            var sort_date = "";
            // Chooses the table class from the store and party size; only the first returned class
            // is used.
            var res_cls = SortClsManager.GetRownumNo(SortInfo.softid, SortInfo.man_nums);
            if (((IResult)res_cls).bResult)
            {
                var listcls = res_cls.oResult as List<pos_sortcls>;
                // The class's sortcls_bef becomes the start of the number, and the count part is
                // appended below.
                SortInfo.rownum_no = listcls.Select(p => p.sortcls_bef).FirstOrDefault();
                SortInfo.sortcls_no = listcls.Select(p => p.sortcls_no).FirstOrDefault();

                // Also returns, through sort_date, the queue day that the insert must use, so the
                // maximum lookup and the stored row share one date.
                var res = GetRownumNo(SortInfo, out sort_date);
                if (((IResult)res).bResult && ((IResult)res_cls).bResult)
                {
                    // Adds one to the day's maximum (0 when the day has no entries yet, giving 1)
                    // and left-pads it to Digit characters.
                    SortInfo.rownum_no += Calculation(MILELOR.Utility.Utils.ToStringEx((MILELOR.Utility.Utils.ToIntEx(res.oResult) + 1)), SortInfo.Digit);
                }
                else
                {
                    msg = "生成排队号码失败，没有获取到当日最大序号！";
                    return false;
                }
            }
            else
            {
                msg = "请先创建排队桌台类型";
                return false;
            }

            return this.Add(SortInfo, sort_date);
        }

        /// <summary>
        /// 排队号码计算
        /// </summary>
        /// <param name="rownum"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        private string Calculation(string rownum, int digit)
        {
            var length = rownum.Length;
            if (length >= digit)
            {
                return rownum;
            }
            else
            {
                for (int i = 0; i < (digit - length); i++)
                {
                    rownum = "0" + rownum;
                }
                return rownum;
            }
        }

        /// <summary>
        /// 本桌等待桌数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="rownum_no"></param>
        /// <returns></returns>
        public string Local(int softid, string branch_jg, string sortcls_no, string rownum_no, string sort_date)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select count(1) from  pos_sortdata_local 
                                        where sortcls_no=@sortcls_no  
                                        and sort_date=@sort_date
                                        and is_use=0 and create_date<(select create_date from pos_sortdata_local 
                                        where sortcls_no=@sortcls_no and rownum_no=@rownum_no 
                                        and  sort_date=@sort_date and is_use=0 )  ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@sortcls_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@rownum_no", MySqlDbType.VarChar,5),
					new MySqlParameter("@sort_date", MySqlDbType.VarChar,10)};
            parameters[0].Value = sortcls_no;
            parameters[1].Value = rownum_no;
            parameters[2].Value = sort_date;
            DataTable dt = DBHelperMySQL.QueryTable(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return MILELOR.Utility.Utils.ToStringEx(dt.Rows[0][0]);
            }
            return "0";
        }

        /// <summary>
        /// 本桌等待桌数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="rownum_no"></param>
        /// <returns></returns>
        public string Local(int softid, string branch_jg, string sortcls_no, string rownum_no)
        {
            MILELOR.Utility.Log.WriteDebug(this.GetType(), "softid:" + softid);
            DateTime dt = DateTime.Now;
            var time_str = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(softid, dt))
            {
                time_str = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }
            return this.Local(softid, branch_jg, sortcls_no, rownum_no, time_str);
        }


        /// <summary>
        /// 更新排队数据
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <param name="sort_date"></param>
        /// <returns></returns>
        public bool Update(pos_sortdata_local SortInfo, string sort_date)
        {

            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            strSql.Append(" update  pos_sortdata_local set");
            bool updateb = false;
            if (!string.IsNullOrEmpty(SortInfo.is_up))
            {
                updateb = true;
                strSql.Append(" is_up=@is_up");
            }
            if (!string.IsNullOrEmpty(SortInfo.is_use))
            {
                if (updateb)
                {
                    strSql.Append(" , ");
                }
                updateb = true;
                strSql.Append(" is_use=@is_use");
            }
            if (!string.IsNullOrEmpty(SortInfo.is_phone))
            {
                if (updateb)
                {
                    strSql.Append(" , ");
                }
                strSql.Append(" is_phone=@is_phone");
            }
            strSql.Append(" where rownum_no=@rownum_no  and sortcls_no=@sortcls_no  and sort_date=@sort_date ");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@is_up", MySqlDbType.VarChar,1),
					new MySqlParameter("@is_use", MySqlDbType.VarChar,1),
					new MySqlParameter("@rownum_no", MySqlDbType.VarChar,5),
					new MySqlParameter("@sortcls_no", MySqlDbType.VarChar,2),
                    new MySqlParameter("@is_phone",MySqlDbType.VarChar,1),
                    new MySqlParameter("@sort_date", MySqlDbType.VarChar,10)};
            parameters[0].Value = SortInfo.is_up;
            parameters[1].Value = SortInfo.is_use;
            parameters[2].Value = SortInfo.rownum_no;
            parameters[3].Value = SortInfo.sortcls_no;
            parameters[4].Value = SortInfo.is_phone;
            parameters[5].Value = sort_date;
            return Convert.ToInt32(DBHelperMySQL.ExecuteSql(MILELOR.Utility.Utils.ToStringEx(strSql), parameters)) > 0;
        }

        /// <summary>
        /// 更新排队数据
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <returns></returns>
        public bool Update(pos_sortdata_local SortInfo)
        {
            if (SortInfo == null)
            {
                return false;
            }

            DateTime dt = DateTime.Now;
            var time_str = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(SortInfo.softid, dt))
            {
                time_str = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }

            return this.Update(SortInfo, time_str);
        }

        /// <summary>
        /// 获取当天最大排队号
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <param name="sort_date"></param>
        /// <returns></returns>
        public BizResult GetRownumNo(pos_sortdata_local SortInfo, out string sort_date)
        {
            BizResult bizResult = new BizResult();
            DateTime dt = DateTime.Now;
            sort_date = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(SortInfo.softid, dt))
            {
                sort_date = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }
            try
            {

                StringBuilder strSql = new StringBuilder();
                // substring from position 2 drops the first character of rownum_no before
                // converting, so "A012" contributes 12 to the maximum.
                strSql.Append(@"select max(convert(substring(rownum_no,2,5),SIGNED )) as s from pos_sortdata_local 
                where sort_date=@sort_date and sortcls_no=@sortcls_no");
                MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@sort_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@sortcls_no", MySqlDbType.VarChar,2)};
                parameters[0].Value = sort_date;
                parameters[1].Value = SortInfo.sortcls_no;


                DataTable dt1 = DBHelperMySQL.QueryTable(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
                if (dt1 != null)
                {
                    bizResult.bResult = true;
                    if (dt1.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(dt1.Rows[0][0])))
                        {
                            bizResult.oResult = dt1.Rows[0][0];
                        }
                        else
                        {
                            bizResult.oResult = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(DalPosSale), ex);
            }
            return bizResult;
        }


        /// <summary>
        /// 获取排队列表
        /// </summary>
        /// <returns></returns>
        public List<pos_sortdata_local> Get(int softid, string branch_jg, string sort_date)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select * from pos_sortdata_local 
            where sort_date=@sort_date and is_use=0  order by create_date ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@sort_date", MySqlDbType.VarChar,10)};
            parameters[0].Value = sort_date;

            DataTable dt = DBHelperMySQL.QueryTable(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
            if (dt != null)
            {
                return ToModel(dt);
            }
            return null;
        }

        /// <summary>
        /// 获取排队列表
        /// </summary>
        /// <returns></returns>
        public List<pos_sortdata_local> Get(int softid, string branch_jg)
        {
            DateTime dt = DateTime.Now;
            var time_str = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(softid, dt))
            {
                time_str = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }
            return this.Get(softid, branch_jg, time_str);
        }

        /// <summary>
        /// 判断排队号是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="rownum_no"></param>
        /// <returns></returns>
        public bool Exist(int softid, string branch_jg, string rownum_no)
        {
            if (string.IsNullOrEmpty(rownum_no))
            {
                return true;
            }

            DateTime dt = DateTime.Now;
            var time_str = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(softid, dt))
            {
                time_str = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select count(1) from pos_sortdata_local where sort_date=@sort_date and is_use=0  and rownum_no=@rownum_no");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@sort_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@rownum_no", MySqlDbType.VarChar,5)};
            parameters[0].Value = time_str;
            parameters[1].Value = rownum_no;

            DataTable dtCount = DBHelperMySQL.QueryTable(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
            return dtCount != null && dtCount.Rows.Count > 0 && MILELOR.Utility.Utils.ToIntEx(dtCount.Rows[0][0]) > 0;
        }
    }
}
