/*
 * Logs entries for a sheet in pos_saledeskflow, each carrying dr_no, newdr_no and oper_txt, and
 * numbers them per softid with flow_id. Insert assigns the next flow_id itself by reading the
 * current maximum and adding one, then inserts the row. EstimatePosSaledeskFlow reports whether an
 * entry with the same sheet, dr_no and oper_txt is already stored, which lets a caller avoid
 * logging it twice. GetPageLst returns one page of a sheet's entries through
 * DalCommand.GetPageData and converts the rows with DataRowToModel.
 */
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
	public class DalPosSaledeskflow : PosSaledeskflowCommon, IDalPosSaledeskflow
	{

		#region  BasicMethod

        public bool Insert(posSaledeskflowParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // Reading the next flow_id and inserting the row are two separate statements on this
            // one DbHelper, not a single command.
            MILELOR.DBUtility.DbHelper db=new MILELOR.DBUtility.DbHelper(model.softid);
            SqlParameter[] parameters = null;

            // The softid is an int, so putting it straight into the text cannot break the quotes.
            // Within one softid, flow_id runs 1, 2, 3, and an empty table gives 1.
            string sqlSelect = "select isnull(max(flow_id),0)+1 from pos_saledeskflow where softid=" + model.softid;
            int newFlowId= MILELOR.Utility.Utils.ToIntEx(db.GetSingle(sqlSelect));

            strSql = new StringBuilder();
            strSql.Append("insert into pos_saledeskflow(");
            strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
            strSql.Append(";select @@IDENTITY");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@flow_id", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@newdr_no", SqlDbType.VarChar,4),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
            parameters[0].Value = model.softid;
            parameters[1].Value = newFlowId;
            parameters[2].Value = model.sheet_no;
            // The date comes from DateTimeEx.GetNowLongDate and the operator from SysParam.operId.
            // Neither is taken from the model.
            parameters[3].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
            parameters[4].Value = SysParam.operId;
            parameters[5].Value = model.dr_no;
            parameters[6].Value = model.newdr_no;
            parameters[7].Value = model.oper_txt;
            // Returns the bool from db.ExecuteSql. The value produced by the trailing select
            // @@IDENTITY is not read here.
            return db.ExecuteSql(strSql.ToString(), parameters);

        }

        /// <summary>
        /// Returns true when at least one row matches all four values. Null arguments are compared
        /// as empty strings, so a null drNo matches a stored '' but not a stored NULL.
        /// </summary>
        public bool EstimatePosSaledeskFlow(int softid,string sheetNo,string drNo,string operTxt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(1)  from  pos_saledeskflow ");
            strSql.Append("where  softid=@softid and sheet_no=@sheet_no and dr_no=@dr_no and oper_txt=@oper_txt ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar),
					new SqlParameter("@dr_no", SqlDbType.VarChar),
					new SqlParameter("@oper_txt", SqlDbType.VarChar)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo ?? string.Empty;
            parameters[2].Value = drNo ?? string.Empty;
            parameters[3].Value = operTxt ?? string.Empty;
           return MILELOR.Utility.Utils.ToIntEx(new MILELOR.DBUtility.DbHelper(softid).GetSingle(strSql.ToString(), parameters))>0? true:false;
        }
		#endregion  BasicMethod
		#region  ExtensionMethod
        public List<posSaledeskflowParam> GetPageLst(posSaledeskflowParam param, out int iPageSize)
        {
            // Stays -1 when GetPageData returns null. Otherwise it is set to the result's
            // iPageSize.
            iPageSize = -1;
            try
            {
                PageQueryParam pageparam = new PageQueryParam();
                StringBuilder strSql = new StringBuilder();

                pageparam.iPageIndex = param.iPageIndex;
                pageparam.iPageSize = param.iPageSize;
                pageparam.sFiled = "softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt,item_id ";
                pageparam.sTableName = " pos_saledeskflow";

                // Each condition is appended to sWhere as an " and ..." fragment, which
                // GetPageData then applies. The sheet_no filter is always added: null becomes ''
                // and quotes are doubled, so A'1 is matched as 'A''1'.
                strSql.AppendFormat(" and softid={0}", param.softid);
                strSql.AppendFormat(" and sheet_no='{0}' ", (param.sheet_no ?? string.Empty).Replace("'", "''"));

                // Filters by item_id only when it is positive. With 0 or a negative value, entries
                // for every item are returned.
                if (param.item_id > 0)
                {
                    strSql.AppendFormat(" and item_id={0} ", param.item_id);
                }

                
                pageparam.sOverKey = "softid,flow_id,sheet_no";
                // Within a sheet, the newest entries by oper_date come first.
                pageparam.sOrderBy = "softid,sheet_no,oper_date desc";

                pageparam.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.save_date };
                pageparam.sWhere = strSql.ToString();
                pageparam.softid = param.softid;
                PageQueryResult pageresult = DalCommand.GetPageData(pageparam, false);
                if (pageresult != null)
                {
                    iPageSize = pageresult.iPageSize;
                    return DataRowToModel(pageresult.dts);
                }
                else
                {
                    return new List<posSaledeskflowParam>();
                }
            }
            catch (Exception err)
            {
               
                throw err;
            }

        }

        #endregion  ExtensionMethod

   
    } 
}
