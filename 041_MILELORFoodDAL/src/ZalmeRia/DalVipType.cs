/*
 * Reads VIP type rows from vip_typeinfo for one software id, either all of them or one by its
 * viptype_no. Each row is mapped onto a vip_typeinfo with eight fields. Exists is built on
 * GetSingle and only checks whether GetSingle found a row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
  public   class DalVipType:IDalVipType
    {
      /// <summary>
        /// 是否存在该记录
        /// </summary>
      public bool Exists(int softid, string viptype_no)
        {
            bool result = false;
            try
            {
                result = GetSingle(softid, viptype_no) != null;
            }
            catch (global::System.Exception ex)
            {

                throw ex;
            }
            return result;
      
        }

       /// <summary>
       /// Returns every type for softid, or an empty list when the query yields no table or no
       /// rows.
       /// </summary>
       public List<vip_typeinfo> Get(int softid)
       {
           var result = new List<vip_typeinfo>();
           var sql = new StringBuilder();
           try
           {


               sql.Append(" select * from vip_typeinfo ");
               // softid is an int, so it is written straight into the SQL text; the same value
               // also picks the DbHelper connection.
               sql.Append(string.Format(" where softid={0} ", softid));

               var ds = new DbHelper(softid).QueryTable(sql.ToStringEx());
               if (ds?.Rows?.Count > 0)
               {
                   foreach (DataRow item in ds.Rows)
                   {
                       result.Add(new vip_typeinfo()
                       {
                           softid = item["softid"].ToIntEx(),
                           viptype_no = item["viptype_no"].ToStringEx(),
                           viptype_name = item["viptype_name"].ToStringEx(),
                           sale_way = item["sale_way"].ToStringEx(),
                           is_integral = item["is_integral"].ToStringEx(),
                           is_spare = item["is_spare"].ToStringEx(),
                           discount = item["discount"].ToDecimal(),
                           vip_memo = item["vip_memo"].ToStringEx()
                       });
                   }
               }

           }
           catch (global::System.Exception ex)
           {
               throw ex;
           }
           return result;

       }

       /// <summary>
       /// Returns the first matching row as a model, or null when none matches.
       /// </summary>
       public   vip_typeinfo GetSingle(int softid, string viptype_no)
        {
            vip_typeinfo result = null;
            var sql = new StringBuilder();
            try
            {


                sql.Append(" select * from vip_typeinfo ");
                sql.Append(string.Format(" where softid={0} ", softid));
                sql.Append(" and viptype_no=@viptype_no");
                // A null viptype_no is sent as an empty string, so the lookup searches for a type
                // whose code is empty instead of failing.
                SqlParameter[] parameters = { new SqlParameter("@viptype_no", SqlDbType.VarChar) { Value = viptype_no ?? string.Empty } };
              
                var ds = new DbHelper(softid).QueryTable(sql.ToStringEx(), parameters);
                // Only Rows[0] is read; if several rows share the code, the rest are ignored.
                if (ds?.Rows?.Count > 0)
                {
                    result = new vip_typeinfo();
                    result.softid = ds.Rows[0]["softid"].ToIntEx();
                    result.viptype_no = ds.Rows[0]["viptype_no"].ToStringEx();
                    result.viptype_name = ds.Rows[0]["viptype_name"].ToStringEx();
                    result.sale_way = ds.Rows[0]["sale_way"].ToStringEx();
                    result.is_integral = ds.Rows[0]["is_integral"].ToStringEx();
                    result.is_spare = ds.Rows[0]["is_spare"].ToStringEx();
                    result.discount = ds.Rows[0]["discount"].ToDecimal();
                    result.vip_memo = ds.Rows[0]["vip_memo"].ToStringEx();


                }

           
            }
            catch (global::System.Exception ex)
            {
                throw ex;
            }
            return result;

        }
    }
}
