/*
 * Loads the print layout rows of tdPrintSet for one report type and maps them with the inherited
 * ToModel. Any exception is logged, and the empty list is returned instead.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model.TDPrintModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Food.DAL
{
    public class TDInfo : TDInfoCommon, ITDInfo
    {
        public List<TDStructure> Get(int softid, string reporttype)
        {
            List<TDStructure> list = new List<TDStructure>();
            try
            {
                MySqlParameter[] parameters = new MySqlParameter[] {
                    new MySqlParameter("@reportType", MySqlDbType.VarChar)
                };
                parameters[0].Value = reporttype ?? string.Empty;
                // Rows with reportType 'all' match every request. A null reporttype becomes '',
                // which additionally matches only rows with an empty reportType.
                var dt = DBHelperMySQL.QueryTable("select * from tdPrintSet where reportType=@reportType or reportType='all'", parameters);

                list = ToModel(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return list;

        }

    }
}
