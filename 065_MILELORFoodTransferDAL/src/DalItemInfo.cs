/*
 * Reads product pictures from bi_pic and per-branch prices from bi_distprc, and writes branch
 * prices into bi_item. UpdateBranchPrc(int, string) calls GetBranchPrc, turns each price row into
 * one UPDATE of bi_item and passes the batch to DalDwTabData.AddData, which runs it as a single
 * transaction. The overload without parameters calls two stored procedures instead. The readers
 * catch and log errors; GetPic then returns an empty list, while GetItemPic and GetBranchPrc
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.Transfer.DAL
{
    public class DalItemInfo
    {
        /// <summary>
        /// 获取本地图片路径
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_picParam> GetPic(int softid)
        {
            // The list exists before the query runs, so when there are no rows or an error is
            // logged the caller gets an empty list, not null.
            List<bi_picParam> lst = new List<bi_picParam>();
            try
            {
                bi_picParam model;
                StringBuilder strSql = new StringBuilder();
                // softid is written into the text with string.Format instead of being bound as a
                // parameter; because it is an int, only its decimal digits, and a minus sign if
                // negative, appear.
                strSql.Append(string.Format("select * from bi_pic where softid={0}", softid));
                DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        model = new bi_picParam();
                        // item_id is read back as an int through Utils.ToIntEx, while GetItemPic
                        // filters on it with a VarChar parameter.
                        model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                        model.pic_path = Utils.ToStringEx(dt.Rows[i]["pic_path"]);
                        model.pic_sort = Utils.ToIntEx(dt.Rows[i]["pic_sort"]);
                        model.softid = Utils.ToIntEx(dt.Rows[i]["softid"]);
                        lst.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// 获取指定商品图片路径
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_picParam> GetItemPic(int? softid, string item_id)
        {
            // lst stays null unless at least one row is found, so callers must check for null both
            // when there are no pictures and after a logged failure.
            List<bi_picParam> lst = null;
            bi_picParam model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid,item_id,pic_sort,pic_path from bi_pic");
                strSql.Append(" where softid=@softid and item_id=@item_id");
                MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32),
					        new MySqlParameter("@item_id",MySqlDbType.VarChar)};
                parameters[0].Value = softid;
                parameters[1].Value = item_id;
                DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    lst = new List<bi_picParam>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        model = new bi_picParam();
                        model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                        model.pic_path = Utils.ToStringEx(dt.Rows[i]["pic_path"]);
                        model.pic_sort = Utils.ToIntEx(dt.Rows[i]["pic_sort"]);
                        model.softid = Utils.ToIntEx(dt.Rows[i]["softid"]);
                        lst.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return lst;
        }

        /// <summary>
        /// 获取分库价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public List<bi_distprcParam> GetBranchPrc(int? softid, string branch_no)
        {
            // Like GetItemPic, this returns null when the branch has no price rows or the query
            // fails; UpdateBranchPrc checks for both null and an empty list.
            List<bi_distprcParam> lst = null;
            bi_distprcParam model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid,branch_no,item_id,prc_type,item_prc from bi_distprc ");
                strSql.Append(" where softid=@softid and branch_no=@branch_no");
                MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32),
					        new MySqlParameter("@branch_no",MySqlDbType.VarChar)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    lst = new List<bi_distprcParam>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        model = new bi_distprcParam();
                        model.softid = Utils.ToIntEx(dt.Rows[i]["softid"]);
                        model.branch_no = Utils.ToStringEx(dt.Rows[i]["branch_no"]);
                        model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                        model.prc_type = Utils.ToStringEx(dt.Rows[i]["prc_type"]);
                        // item_prc is converted to decimal so that UpdateBranchPrc can format it
                        // as a number in the generated SQL.
                        model.item_prc = Utils.ToDecimal(dt.Rows[i]["item_prc"]);
                        lst.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return lst;
        }

        /// <summary>
        /// 修改分库价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        public void UpdateBranchPrc(int softid,string branchNo)
        {
            // Builds one UPDATE for each price row of the branch. For example, softid 3 and a row
            // with prc_type "AS", item_prc 12.5 and item_id 1001 give "update bi_item set sale_prc
            // =12.5 where softid=3 and item_id=1001".
            DalDwTabData dal = new DalDwTabData();
            List<string> ls = new List<string>();
            List<bi_distprcParam> distprcs = new List<bi_distprcParam>();
            try
            {
                distprcs = GetBranchPrc(softid, branchNo);
                if (distprcs != null && distprcs.Count > 0)
                {
                    foreach (bi_distprcParam distprc in distprcs)
                    {
                        string type = distprc.prc_type;
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("update bi_item ");
                        // Each two-letter prc_type code maps to exactly one price column of
                        // bi_item. Several rows for the same item and code produce several updates
                        // of the same column in the batch.
                        switch (type)
                        {
                            case "AI":
                                // InvariantCulture keeps the decimal separator as '.', so a
                                // machine culture that uses ',' cannot turn the SQL into "in_prc
                                // =12,5".
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set in_prc ={0}", distprc.item_prc);
                                break;
                            case "AS":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set sale_prc ={0}", distprc.item_prc);
                                break;
                            case "AV":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set vipdesk_prc ={0}", distprc.item_prc);
                                break;
                            case "AH":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set house_prc ={0}", distprc.item_prc);
                                break;
                            case "AO":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set viphouse_prc ={0}", distprc.item_prc);
                                break;
                            case "BI":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set big_inprc ={0}", distprc.item_prc);
                                break;
                            case "BS":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set big_saleprc ={0}", distprc.item_prc);
                                break;
                            case "BV":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set big_vipprc ={0}", distprc.item_prc);
                                break;
                            case "AT":
                                strSql.AppendFormat(CultureInfo.InvariantCulture, "set togo_prc ={0}", distprc.item_prc);
                                break;
                        }
                        // The where clause is formatted with the current culture, which is enough
                        // here because softid and item_id are ints.
                        strSql.AppendFormat(" where softid={0} and item_id={1}", softid, distprc.item_id);
                        ls.Add(Utils.ToStringEx(strSql));
                    }
                }
                // Nothing is sent when the branch has no price rows. AddData logs a failed batch
                // rather than throwing, so this method gives its caller no sign of the failure.
                if (ls.Count > 0)
                    dal.AddData(ls);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
        }
        /// <summary>
        /// 修改分库价格
        /// </summary>
        public void UpdateBranchPrc()
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Both stored procedures go into one command text run through QueryTable, and any
                // error is logged without being passed on.
                strSql.Append("call  pr_update_item_prc ; call  pr_update_size_prc;");
                DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
        }
    }
}
