/*
 * Keeps one running max_flow counter per softid, branch_no, jh_no and oper_date in pos_sheetno,
 * and lists sheet numbers from pos_master_bak. Each branch key is the first four characters of
 * branch_jg. The AddOrUpdate overloads call Exist first, then build either an insert or an update.
 * The sheet_no form returns that CommandInfo without running it, so the caller can run it together
 * with other commands; the int form runs it at once through ExecuteSqlTran. The pos_sheetnoParam
 * methods run at once, and all of them except Update(model) key on DateTimeEx.GetNowDate instead
 * of the model's date.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
public class SheetNoManager : ISheetNoManager
{
	public bool Exist(int softid, string branch_jg, string jh_no, string oper_txt)
	{
		// Values are escaped and inlined rather than parameterised, and a null jh_no or oper_txt
		// becomes an empty string and matches empty columns. branch_jg must be non-null and at
		// least four characters long, or Substring throws. Returns true when any matching row
		// exists.
		return DBHelperMySQL.GetCount(softid, "pos_sheetno", 
           $"softid={softid} and branch_no='{MySqlHelper.EscapeString(branch_jg.Substring(0, 4))}' and jh_no='{MySqlHelper.EscapeString(jh_no ?? string.Empty)}' and oper_date='{MySqlHelper.EscapeString(oper_txt ?? string.Empty)}'") > 0;
	}
	/// <summary>
	/// Ignores model.oper_date and always checks today's date, so only the caller's terminal's row
	/// for the branch today makes this true.
	/// </summary>
	public bool Exists(pos_sheetnoParam model)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select count(1) from pos_sheetno");
		strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no ");
		MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2)			};
		parameters[0].Value = model.softid;
		parameters[1].Value = model.branch_no;
		parameters[2].Value = DateTimeEx.GetNowDate;
		parameters[3].Value = model.jh_no;
		return DBHelperMySQL.Exists(strSql.ToString(),parameters);
	}



    public CommandInfo Update(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("update pos_sheetno set ");
		strSql.Append("max_flow=@max_flow");
        // The max_flow<@max_flow guard lets the counter only grow: if the stored value is already
        // equal or higher, no row matches and the counter is left unchanged.
        strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date and max_flow<@max_flow");
		MySqlParameter[] parameters = {
					new MySqlParameter("@max_flow", MySqlDbType.Int32,11),
                    new MySqlParameter("@softid", MySqlDbType.Int32,11),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10)};
        // Every 'R' is removed and the last five characters become the counter, e.g. "R0100042"
        // becomes "0100042" and then "00042". The result is a string handed to an Int32 parameter,
        // and fewer than five characters left after stripping makes Substring throw.
        parameters[0].Value = sheet_no.Replace("R","").Substring(sheet_no.Replace("R", "").Length-5, 5);
        parameters[1].Value = softid;
        parameters[2].Value = branch_jg.Substring(0,4);
		parameters[3].Value = jh_no;
		parameters[4].Value = oper_txt;
        // Nothing is executed here; the caller runs the returned CommandInfo, for instance after
        // getting it from AddOrUpdate.
        return new CommandInfo(parameters, strSql.ToStringEx());
	}

    /// <summary>
    /// Same guarded update as the sheet_no overload, except the new counter is given directly as
    /// flowId.
    /// </summary>
    public CommandInfo Update(int softid, string branch_jg, string jh_no,int flowId, string oper_txt)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("update pos_sheetno set ");
		strSql.Append("max_flow=@max_flow");
        strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date and max_flow<@max_flow");
		MySqlParameter[] parameters = {
					new MySqlParameter("@max_flow", MySqlDbType.Int32,11),
                    new MySqlParameter("@softid", MySqlDbType.Int32,11),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10)};
		parameters[0].Value = flowId;
		parameters[1].Value = softid;
        parameters[2].Value = branch_jg.Substring(0,4);
		parameters[3].Value = jh_no;
		parameters[4].Value = oper_txt;
        return new CommandInfo(parameters, strSql.ToStringEx());
	}

    public CommandInfo Add(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("insert into pos_sheetno(");
        strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
        strSql.Append(" values (");
        strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
        MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@max_flow", MySqlDbType.Int32,11)};
        parameters[0].Value = softid;
        parameters[1].Value = branch_jg.Substring(0,4);
        parameters[2].Value = jh_no;
        parameters[3].Value = oper_txt;
        // Unlike the matching Update, 'R' characters are not stripped here: the last five
        // characters of sheet_no are stored as they are, so sheet_no needs at least five
        // characters.
        parameters[4].Value = sheet_no.Substring(sheet_no.Length - 5, 5); 

        return new CommandInfo(parameters, strSql.ToStringEx());
    }

    public CommandInfo Add(int softid, string branch_jg, string jh_no, int flowId, string oper_txt)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("insert into pos_sheetno(");
        strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
        strSql.Append(" values (");
        strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
        MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@max_flow", MySqlDbType.Int32,11)};
        parameters[0].Value = softid;
        parameters[1].Value = branch_jg.Substring(0, 4);
        parameters[2].Value = jh_no;
        parameters[3].Value = oper_txt;
        parameters[4].Value = flowId;
        return new CommandInfo(parameters, strSql.ToStringEx());
    }

	/// <summary>
	/// Starts today's counter at 1 for the model's softid, branch_no and jh_no, ignoring
	/// model.oper_date and model.max_flow. Returns true when the insert affects a row.
	/// </summary>
	public bool Add(pos_sheetnoParam model)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("insert into pos_sheetno(");
		strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
		strSql.Append(" values (");
		strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
		MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@max_flow", MySqlDbType.Int32,4)};
		parameters[0].Value = model.softid;
		parameters[1].Value = model.branch_no;
		parameters[2].Value = model.jh_no;
		parameters[3].Value = DateTimeEx.GetNowDate;
		parameters[4].Value = 1;

		int rows=DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters);
		if (rows > 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}


	/// <summary>
	/// Reads the highest max_flow for today's date and the model's keys. When no row matches, MAX
	/// yields NULL, which is passed to Utils.ToIntEx as it is.
	/// </summary>
	public int GetMaxSheet(pos_sheetnoParam model)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select max(max_flow) from pos_sheetno");
		strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no");
		MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2)			};
		parameters[0].Value = model.softid;
		parameters[1].Value = model.branch_no;
		parameters[2].Value = DateTimeEx.GetNowDate;
		parameters[3].Value = model.jh_no;
		var oSheetNo= DBHelperMySQL.GetSingle(strSql.ToString(),parameters);
		return Utils.ToIntEx(oSheetNo);
	}


    /// <summary>
    /// The result of Exist on the same four keys decides between the guarded update and a plain
    /// insert; the chosen command is returned unexecuted.
    /// </summary>
    public CommandInfo AddOrUpdate(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt)
    {
        CommandInfo oSheetNoInfo = null;
        if (Exist(softid, branch_jg, jh_no, oper_txt))
        {
            oSheetNoInfo = Update(softid, branch_jg, jh_no, sheet_no, oper_txt);
        }
        else
        {
            oSheetNoInfo = Add(softid, branch_jg, jh_no, sheet_no, oper_txt);
        }
        return oSheetNoInfo;
    }

    public bool AddOrUpdate(int softid, string branch_jg, string jh_no, int flowId, string oper_txt)
    {
        CommandInfo oSheetNoInfo = null;
        if (Exist(softid, branch_jg, jh_no, oper_txt))
        {
            oSheetNoInfo = Update(softid, branch_jg, jh_no, flowId, oper_txt);
        }
        else
        {
            oSheetNoInfo = Add(softid, branch_jg, jh_no, flowId, oper_txt);
        }
        // Returns true only when ExecuteSqlTran returns a positive count. If the row exists with
        // max_flow already at or above flowId, the guarded update changes no row.
        return DBHelperMySQL.ExecuteSqlTran(oSheetNoInfo) > 0;
    }

	/// <summary>
	/// Overwrites max_flow without the max_flow&lt; guard of the CommandInfo updates, so it can
	/// also lower the counter. It keys on model.oper_date rather than today's date.
	/// </summary>
	public bool Update(pos_sheetnoParam model)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("update pos_sheetno set ");
		strSql.Append("max_flow=@max_flow");
		strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
		MySqlParameter[] parameters = {
					new MySqlParameter("@max_flow", MySqlDbType.Int32,4),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_date", MySqlDbType.VarChar,10)			};
		parameters[0].Value = model.max_flow;
		parameters[1].Value = model.softid;
		parameters[2].Value = model.branch_no;
		parameters[3].Value = model.jh_no;
		parameters[4].Value = model.oper_date;

		int rows=DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters);
		if (rows > 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

    public List<string> GetUpSheetNo(int softid, string oper_date)
    {
        List<string> oSheetNos = new List<string>();
        StringBuilder strSql = new StringBuilder();
        strSql.Append(" select sheet_no from pos_master_bak ");
        strSql.Append(string.Format(" where softid={0} and sheet_type='11' ", softid));
        // Selects sheet_no values from pos_master_bak with sheet_type '11' and an oper_date
        // greater than the given value, sorted by sheet_no. softid is inlined as an int, and
        // oper_date is escaped, with null becoming an empty string.
        strSql.Append(" and oper_date>'" + MySqlHelper.EscapeString(oper_date ?? string.Empty) + "' order by sheet_no ");
        MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime)};
        parameters[0].Value = softid; 
        parameters[1].Value = oper_date;
        try
        {
            DataTable oTable = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
            // A null table, or one with no rows, returns the empty list.
            if (oTable?.Rows?.Count > 0)
            {
                foreach (DataRow oRow in oTable.Rows)
                {
                    oSheetNos.Add(oRow["sheet_no"].ToStringEx());
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return oSheetNos;
    }
}
}
