/*
 * Loads print settings from tdPrintSet for one report type and converts the table into models with
 * ToModel from TDInfoCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:打印设置
    /// </summary>
    public class TDInfo : TDInfoCommon, ITDInfo
    {
        /// <summary>
        /// 获取对象
        /// </summary>
        public List<Model.TDPrintModel.TDStructure> Get(int softid, string reporttype)
        {
            var result = new List<Model.TDPrintModel.TDStructure>();
            try
            {
                var sql = "select * from tdPrintSet where reportType=@reportType or reportType='all'";
                SqlParameter[] parameters = { new SqlParameter("@reportType", SqlDbType.VarChar) { Value = reporttype ?? string.Empty } };
                var ds = new DbHelper(softid).QueryTable(sql, parameters);
                result = ToModel(ds);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
    }
}
