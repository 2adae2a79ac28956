/*
 * Manages waiting-queue numbers stored in pos_sortdata_local, one row per issued number, keyed by
 * softid, branch, sort class, business date and number. Issuing a number runs through
 * Add(SortInfo, ref msg): the sort class lookup supplies a prefix and a class code, GetRownumNo
 * finds the day's highest sequence for that class, Calculation zero-pads the next value, and
 * Add(SortInfo, sort_date) inserts the row. Every overload that takes no date derives the business
 * date the same way: today as yyyy-MM-dd, or the day before when DalSectInfo.GetSect returns false
 * for the current time. The listing, position and existence queries consider only rows whose
 * is_use is 0, while the sequence maximum looks at all rows of the class and date.
 */
using System.Data.SqlClient;
using MILELOR.Food.DAL.ZalmeRia.ItemInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility.Encrypt;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class SortDataManager : SortDataCommon, ISortDataManager
    {
        /// <summary>
        /// Builds a new DalSectInfo on every access, so each business-date check in this class
        /// works on a fresh instance and nothing is cached between calls.
        /// </summary>
        public IDalSectInfo DalSectInfo
        {
            get
            {
                return new DalSectInfo();
            }
        }

       
        /// <summary>
        /// Like DalSectInfo, a new SortClsManager is created on each access.
        /// </summary>
        public ISortClsManager SortClsManager
        {
            get
            {
                return new SortClsManager();
            }
        }


        /// <summary>
        /// Inserts one queue row with the caller's sort_date and the database server's current time
        /// (getdate()) as create_date, so the order of rows in Local and Get follows insert time;
        /// is_use, is_up and is_phone all start at 0. Returns true when ExecuteSqlCount reports
        /// more than zero.
        /// </summary>
        public bool Add(Model.RowNumber.pos_sortdata_local SortInfo, string sort_date)
        {
            Log.WriteDebug(this.GetType(), string.Format("softid:{0};branch_jg:{1}", SortInfo.softid, SortInfo.branch_jg));

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("insert into pos_sortdata_local(");
            strSql.Append("rownum_no,create_date,sortcls_no,sort_date,man_nums,cust_name,cust_tel,is_use,is_up,is_phone,softid,branch_jg)");
            strSql.Append(" values (");
            strSql.Append("@rownum_no,getdate(),@sortcls_no,@sort_date,@man_nums,@cust_name,@cust_tel,0,0,0,@softid,@branch_jg)");

            parameters = new[] { new SqlParameter("@rownum_no",SqlDbType.VarChar,5),
                                        new SqlParameter("@sortcls_no", SqlDbType.VarChar,2),
                                        new SqlParameter("@man_nums",SqlDbType.Int,10),
                                        new SqlParameter("@cust_name", SqlDbType.VarChar,50),
                                        new SqlParameter("@cust_tel",SqlDbType.VarChar,50),
                                        new SqlParameter("@sort_date",SqlDbType.VarChar,10),
                                        new SqlParameter("@softid", SqlDbType.Int),
                                         new SqlParameter("@branch_jg",SqlDbType.VarChar,6)
                                    };

            parameters[0].Value = SortInfo.rownum_no;
            parameters[1].Value = SortInfo.sortcls_no;
            parameters[2].Value = SortInfo.man_nums;
            parameters[3].Value = SortInfo.cust_name;
            parameters[4].Value = SortInfo.cust_tel;
            parameters[5].Value = sort_date;
            parameters[6].Value = SortInfo.softid;
            parameters[7].Value = SortInfo.branch_jg;

            DbHelper dbHelper = new DbHelper(SortInfo.softid);
            return Convert.ToInt32(dbHelper.ExecuteSqlCount(strSql.ToStringEx(), parameters))>0;
            
        }

        /// <summary>
        /// Issues the next queue number for SortInfo and inserts it, writing rownum_no and
        /// sortcls_no onto the passed object as a side effect. On null input, no sort class, or no
        /// usable daily maximum, msg receives a user-facing message, false is returned and nothing
        /// is inserted. The sort_date produced by GetRownumNo is reused for the insert, so the
        /// sequence and the stored row always share one business date.
        /// </summary>
        public bool Add(Model.RowNumber.pos_sortdata_local SortInfo, ref string msg)
        {
            if (SortInfo == null)
            {
                msg = "数据不存在！";
                return false;
            }
            string sort_date = string.Empty;

            // The sort class is looked up from softid and man_nums; only the first entry of the
            // returned list is used, supplying the number prefix (sortcls_bef) and the class code.
            BizResult bizResult = SortClsManager.GetRownumNo(SortInfo.softid,SortInfo.man_nums);
            if (bizResult.bResult)
            {
                List<pos_sortcls> pos_sortcls_List = bizResult.oResult as List<pos_sortcls>;

                SortInfo.rownum_no = pos_sortcls_List.Select(p => { return p.sortcls_bef; }).FirstOrDefault();
                SortInfo.sortcls_no= pos_sortcls_List.Select(p => { return p.sortcls_no; }).FirstOrDefault();
                

                // Must run after sortcls_no has been set above, because the daily maximum is
                // filtered by that class.
                var obj = this.GetRownumNo(SortInfo, out sort_date);
                if (obj.bResult && bizResult.bResult)
                {
                    // Worked example: prefix "A", stored maximum 7 and Digit 3 give 7+1 = 8,
                    // padded to "008", so rownum_no becomes "A008"; with no rows yet for the class
                    // and date the maximum is 0 and the first number is "A001".
                    SortInfo.rownum_no += Calculation(((obj.oResult).ToIntEx()+1).ToStringEx(),SortInfo.Digit);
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
            
            return Add(SortInfo, sort_date);
        }

        /// <summary>
        /// 计算
        /// </summary>
        private string Calculation(string rownum, int digit)
        {
            // Left-pads rownum with zeros up to digit characters, e.g. ("12", 4) gives "0012"; a
            // string already that long or longer comes back unchanged, so ("1234", 3) stays
            // "1234", and a digit of zero or less also returns the input as is.
            int count = rownum.Length;
            if (count >= digit)
            {
                return rownum;
            }

            for (int i = 0; i < digit-count; i++)
            {
                rownum = "0" + rownum;
            }
           return rownum;
        }

        /// <summary>
        /// 获取当日最大行号
        /// </summary>
        /// <param name="sort_date">返回使用营业日期</param>
        public BizResult GetRownumNo(Model.RowNumber.pos_sortdata_local SortInfo,out string sort_date)
        {
            Log.WriteDebug(this.GetType(), string.Format("softid:{0};branch_jg:{1}", SortInfo.softid, SortInfo.branch_jg));

            // bResult becomes true only when a table comes back; oResult then holds the maximum,
            // or 0 when the row's value is empty, which is what MAX yields when no row matches.
            BizResult bizResult = new BizResult();

            DateTime dt = DateTime.Now;

            //获取营业日期，不在当日营业时段则使用前一个营业日
            sort_date = dt.ToString("yyyy-MM-dd");

            // sort_date is an out value, so the business date chosen here is the one Add later
            // stores with the new number.
            if (!DalSectInfo.GetSect(SortInfo.softid, dt))
            {
                sort_date = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Skips the first character of rownum_no and casts up to the next five characters
                // to int, so "A008" contributes 8 to the maximum.
                strSql.Append(@"select max(convert(int,substring(rownum_no,2,5) )) as s from pos_sortdata_local 
                        where softid=@softid and sort_date=@sort_date and branch_jg=@branch_jg  and sortcls_no=@sortcls_no");
                SqlParameter[] parameters = new[] { new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@sort_date", SqlDbType.VarChar),
                                        new SqlParameter("@branch_jg", SqlDbType.VarChar),
                                        new SqlParameter("@sortcls_no", SqlDbType.VarChar)
                                    };
                parameters[0].Value = SortInfo.softid;
                // Null inputs are bound as empty strings so every parameter carries a value; a
                // null branch or class then simply matches no rows.
                parameters[1].Value = sort_date ?? string.Empty;
                parameters[2].Value = SortInfo.branch_jg ?? string.Empty;
                parameters[3].Value = SortInfo.sortcls_no ?? string.Empty;
                DataTable dataTable = new DbHelper(SortInfo.softid).QueryTable(strSql.ToStringEx(), parameters);
                if (dataTable != null)
                {
                    bizResult.bResult = true;
                    if (dataTable.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(dataTable.Rows[0][0].ToStringEx()))
                        {
                            bizResult.oResult = dataTable.Rows[0][0];
                        }
                        else
                        {
                            bizResult.oResult = 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are reported through errMsg and the log instead of being thrown; Add
                // then treats the call as having found no daily maximum and returns its error
                // message.
                bizResult.bResult = false;
                bizResult.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return bizResult;
        }

        /// <summary>
        /// 计算当前号码前边的号数
        /// </summary>
        public string Local(int softid, string branch_jg, string sortcls_no, string rownum_no,string sort_date)
        {
            Log.WriteDebug(this.GetType(), string.Format("softid:{0};branch_jg:{1}", softid,branch_jg));

            StringBuilder strSql = new StringBuilder();

            // Counts unused rows of the same class, date, store and branch created before the
            // given number, which is how many are waiting ahead of it. The subquery must match at
            // most one row or SQL Server raises an error; when the number is missing or already
            // used it yields NULL, the comparison is never true and the count is 0.
            strSql.Append(
                        @"select count(1) from  pos_sortdata_local 
                                                where sortcls_no=@sortcls_no
                                                and sort_date=@sort_date 
                                                and softid=@softid and branch_jg=@branch_jg  
                                                and is_use=0 and create_date<(select create_date from pos_sortdata_local 
                                                where softid=@softid and branch_jg=@branch_jg and sortcls_no=@sortcls_no and rownum_no=@rownum_no 
                                                and  sort_date=@sort_date and is_use=0 )  ");
            SqlParameter[] parameters = new[] { new SqlParameter("@sortcls_no", SqlDbType.VarChar),
                                        new SqlParameter("@rownum_no", SqlDbType.VarChar),
                                        new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@branch_jg", SqlDbType.VarChar),
                                        new SqlParameter("@sort_date", SqlDbType.VarChar)
                                    };
            parameters[0].Value = sortcls_no ?? string.Empty;
            parameters[1].Value = rownum_no ?? string.Empty;
            parameters[2].Value = softid;
            parameters[3].Value = branch_jg ?? string.Empty;
            parameters[4].Value = sort_date ?? string.Empty;
            DataTable dataTable = new DbHelper(softid).QueryTable(strSql.ToStringEx(), parameters);
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                return dataTable.Rows[0][0].ToStringEx();
            }
            // The count is returned as text, and "0" also covers the case of no result table.
            return "0";
        }

        /// <summary>
        /// 计算当前号码前边的号数
        /// </summary>
        public string Local(int softid,string branch_jg, string sortcls_no, string rownum_no)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);

            DateTime dt = DateTime.Now;
            string sort_date = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(softid, dt))
            {
                sort_date = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }

            return Local(softid, branch_jg, sortcls_no, rownum_no, sort_date);
        }

        /// <summary>
        /// 重新叫号(修改状态)
        /// </summary>
        public bool Update(Model.RowNumber.pos_sortdata_local SortInfo, string sort_date)
        {
            Log.WriteDebug(this.GetType(), string.Format("softid:{0};branch_jg:{1}", SortInfo.softid, SortInfo.branch_jg));

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append(" update  pos_sortdata_local set");
            // sign is set once an assignment is written, so the separator precedes each later assignment.
            bool sign = false;
            // Only non-empty status fields become assignments; for example, is_use "1" with the
            // other two empty produces "set is_use=@is_use".
            if (!string.IsNullOrEmpty(SortInfo.is_up))
            {
                sign = true;
                strSql.Append(" is_up=@is_up");
            }
            if (!string.IsNullOrEmpty(SortInfo.is_use))
            {
                if (sign)
                {
                    strSql.Append(" , ");
                }
                strSql.Append(" is_use=@is_use");
                sign = true;
            }
            if (!string.IsNullOrEmpty(SortInfo.is_phone))
            {
                if (sign)
                {
                    strSql.Append(" , ");
                }
                strSql.Append(" is_phone=@is_phone");
            }
            // The where clause selects one number within its class, business date, store and
            // branch.
            strSql.Append(" where rownum_no=@rownum_no  and sortcls_no=@sortcls_no  and sort_date=@sort_date and softid=@softid and branch_jg=@branch_jg");
            // All eight parameters are always passed, including those the built SET clause does
            // not reference.
            parameters = new[] { new SqlParameter("@is_up", SqlDbType.VarChar,1),
                                        new SqlParameter("@is_use", SqlDbType.VarChar,1),
                                        new SqlParameter("@rownum_no",SqlDbType.VarChar,5),
                                        new SqlParameter("@sortcls_no", SqlDbType.VarChar,2),
                                        new SqlParameter("@is_phone",SqlDbType.VarChar,1),
                                        new SqlParameter("@sort_date",SqlDbType.VarChar),
                                        new SqlParameter("@softid",SqlDbType.Int),
                                        new SqlParameter("@branch_jg",SqlDbType.VarChar)
            };
            parameters[0].Value = SortInfo.is_up;
            parameters[1].Value = SortInfo.is_use;
            parameters[2].Value = SortInfo.rownum_no;
            parameters[3].Value = SortInfo.sortcls_no;
            parameters[4].Value = SortInfo.is_phone;
            parameters[5].Value = sort_date ?? string.Empty;
            parameters[6].Value = SortInfo.softid;
            parameters[7].Value = SortInfo.branch_jg ?? string.Empty;
            DbHelper dbHelper = new DbHelper(SortInfo.softid);
            return Convert.ToInt32(dbHelper.ExecuteSql(strSql.ToStringEx(), parameters)) > 0;
        }

        /// <summary>
        /// 重新叫号(修改状态)
        /// </summary>
        public bool Update(Model.RowNumber.pos_sortdata_local SortInfo)
        {
            // Null input returns false before any business-date lookup or database call.
            if (SortInfo == null)
            {
                return false;
            }
            DateTime dt = DateTime.Now;
            string sort_date = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(SortInfo.softid, dt))
            {
                sort_date = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }

            return Update(SortInfo, sort_date);
        }

        /// <summary>
        /// 根据门店查询
        /// </summary>
        public List<Model.RowNumber.pos_sortdata_local> Get(int softid, string branch_jg, string sort_date)
        {
            StringBuilder strSql = new StringBuilder();

            // Returns the unused rows of one store and branch for the date across all sort
            // classes, oldest first; null is returned only when no table comes back.
            strSql.Append(@"select * from pos_sortdata_local 
                    where sort_date=@sort_date and is_use=0 and softid=@softid and branch_jg=@branch_jg order by create_date ");
            SqlParameter[] parameters = new[] { new SqlParameter("@sort_date", SqlDbType.VarChar),
                                        new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@branch_jg", SqlDbType.VarChar)
                                    };
            parameters[0].Value = sort_date ?? string.Empty;
            parameters[1].Value = softid;
            parameters[2].Value = branch_jg ?? string.Empty;

            DataTable dataTable = new DbHelper(softid).QueryTable(strSql.ToStringEx(), parameters);
            if (dataTable != null)
            {
                return ToModel(dataTable);
            }
            return null;
        }


        /// <summary>
        /// 根据门店查询
        /// </summary>
        /// <param name="softid">门店ID</param>
        public List<Model.RowNumber.pos_sortdata_local> Get(int softid, string branch_jg)
        {
            DateTime dt = DateTime.Now;
            string sort_date = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(softid, dt))
            {
                sort_date = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }
            return Get(softid, branch_jg, sort_date);
        }

        public bool Exist(int softid, string branch_jg, string rownum_no)
        {
            // An empty number is reported as existing without querying the database.
            if (string.IsNullOrEmpty(rownum_no))
            {
                return true;
            }
            DateTime dt = DateTime.Now;
            string sort_date = dt.ToString("yyyy-MM-dd");
            if (!DalSectInfo.GetSect(softid, dt))
            {
                sort_date = dt.AddDays(-1).ToString("yyyy-MM-dd");
            }

            StringBuilder strSql = new StringBuilder();

            // Matches the number across every sort class of the branch and counts only unused
            // rows, so a used number with the same text does not count.
            strSql.Append(@"select count(1) from pos_sortdata_local where softid=@softid and branch_jg=@branch_jg and sort_date=@sort_date and is_use=0  and rownum_no=@rownum_no");
            SqlParameter[] parameters = new[] { new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@branch_jg", SqlDbType.VarChar),
                                        new SqlParameter("@sort_date", SqlDbType.VarChar),
                                        new SqlParameter("@rownum_no", SqlDbType.VarChar)
                                    };
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg ?? string.Empty;
            parameters[2].Value = sort_date;
            parameters[3].Value = rownum_no;

            int count = new DbHelper(softid).GetSingle(strSql.ToStringEx(), parameters).ToIntEx();
            return count > 0;
        }
    }
}
