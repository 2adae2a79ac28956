/*
 * Writes and reads the table operation log in pos_saledeskflow. Insert numbers each entry per
 * softid and stamps it with the current time and the operator held in SysParam.
 * EstimatePosSaledeskFlow reports whether an entry with the same softid, bill, table and text
 * already exists, so a caller can test before calling Insert. GetPageLst filters log rows by
 * softid, bill and an optional item, then hands them to the shared paging query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问层
    /// </summary>
    public class DalPosSaledeskflow : PosSaledeskflowCommon, IDalPosSaledeskflow
    {
        /// <summary>
        /// 日志写入pos_saledeskflow
        /// </summary>
        /// <param name="model">参数</param>
        /// <returns>成功与否</returns>
        public bool Insert(posSaledeskflowParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // Filled once below with the eight insert parameters.
            MySqlParameter[] mySqlParameters = null;
            // The next flow_id is max+1 per softid, and an empty table gives 1. The read is
            // separate from the insert, so two concurrent inserts can compute the same id.
            int flow_id = DBHelperMySQL.GetSingle(string.Format("select ifnull(max(flow_id),0)+1 from pos_saledeskflow where softid=" + model.softid)).ToIntEx();
            strSql = new StringBuilder();
            strSql.Append("insert into pos_saledeskflow(");
            strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
            strSql.Append(";select @@IDENTITY");
            mySqlParameters = new MySqlParameter[]
                {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@oper_date", MySqlDbType.DateTime),
                    new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@newdr_no", MySqlDbType.VarChar,4),
                    new MySqlParameter("@oper_txt", MySqlDbType.VarChar,200)
                };

            mySqlParameters[0].Value = model.softid;
            mySqlParameters[1].Value = flow_id;
            mySqlParameters[2].Value = model.sheet_no;
            // The timestamp comes from GetNowLongDate and the operator from the static
            // SysParam.operId. Neither is taken from the model, so oper_id is whoever SysParam
            // holds at call time.
            mySqlParameters[3].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
            mySqlParameters[4].Value = SysParam.operId;
            mySqlParameters[5].Value = model.dr_no;
            mySqlParameters[6].Value = model.newdr_no;
            mySqlParameters[7].Value = model.oper_txt;
            // Success means ExecuteSql's result, converted to int, is greater than 0.
            return DBHelperMySQL.ExecuteSql(strSql.ToString(),mySqlParameters).ToIntEx() > 0 ? true : false;
        }

        /// <summary>
        /// 根据条件评估是否存在pos_saledeskflow表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="drNo"></param>
        /// <param name="operTxt"></param>
        /// <returns></returns>
        public bool EstimatePosSaledeskFlow(int softid,string sheetNo,string drNo,string operTxt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(1)  from  pos_saledeskflow ");
            // All four fields must match exactly. Null arguments are replaced by empty strings, so
            // they match only empty stored values.
            strSql.AppendFormat("where  softid={0} and sheet_no='{1}' and dr_no='{2}' and oper_txt='{3}' ",softid,MySqlHelper.EscapeString(sheetNo ?? ""),MySqlHelper.EscapeString(drNo ?? ""),MySqlHelper.EscapeString(operTxt ?? ""));

            // Any count above 0 returns true. For example, two identical entries still give true.
            return DBHelperMySQL.GetSingle(strSql.ToString()).ToIntEx() > 0;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="iPageSize">总页数</param>
        /// <returns>菜品数据列表</returns>
        public List<posSaledeskflowParam> GetPageLst(posSaledeskflowParam param, out int iPageSize)
        {
            // Stays -1 when the paging query returns null. Exceptions are rethrown, so no value is
            // reported in that case.
            iPageSize = -1;

            try
            {
                PageQueryParam modelParam = new PageQueryParam();
                StringBuilder strSql = new StringBuilder();
                modelParam.iPageIndex = param.iPageIndex;
                modelParam.iPageSize = param.iPageSize;
                // item_id is selected and can be filtered, though Insert never writes it.
                modelParam.sFiled = "softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt,item_id ";
                modelParam.sTableName = " pos_saledeskflow";

                strSql.AppendFormat(" and softid={0}",param.softid);
                strSql.AppendFormat(" and sheet_no='{0}' ",MySqlHelper.EscapeString(param.sheet_no ?? ""));
                // The item filter applies only for a positive item_id. With 0 or a negative value,
                // entries for all items are returned.
                if (param.item_id >0)
                {
                    strSql.AppendFormat(" and item_id={0} ",param.item_id);
                }

                modelParam.sOverKey = "softid,flow_id,sheet_no";
                // Rows are ordered by softid and bill, with the newest oper_date first within a
                // bill.
                modelParam.sOrderBy = "softid,sheet_no,oper_date desc";
                modelParam.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.oper_txt };
                modelParam.sWhere = strSql.ToStringEx();
                modelParam.softid = param.softid;

                PageQueryResult result = DalCommand.MySqlGetPageData(modelParam, false);

                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return DataRowToModel(result.dts);
                }

                // A null paging result yields an empty list rather than null.
                return new List<posSaledeskflowParam>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
