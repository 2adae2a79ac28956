/*
 * Converts `DataTable` results from `DalBrand` into lists of brand and supplier models. Each
 * method creates its own `DalBrand`, fills a list declared outside the try block, and logs any
 * exception. It then returns whatever was built, which may be empty or stop partway through the
 * rows. `GetSupListNew` checks every column before reading it. `GetSupList` requires the supplier
 * name, number and pinyin columns and checks the rest. `GetBrandList` requires only the brand name
 * and number columns.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 品牌信息业务逻辑层
    /// </summary>
    public class BizBrand
    {
        /// <summary>
        /// 获得品牌列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_brand> GetBrandList(bi_brandparam param)
        {
            // Declared before the try so a failure still returns the rows mapped so far, or an
            // empty list.
            List<bi_brand> lis = new List<bi_brand>();
            try
            {
                DalBrand db = new DalBrand();
                // The table is used without a null check; a null table throws on `dt.Rows` below
                // and ends in the catch with an empty list.
                DataTable dt = db.GetList(param);
                bi_brand brand;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    brand = new bi_brand();
                    // Only name and number are mapped; both columns must exist or the indexer
                    // throws and the loop stops there.
                    brand.brand_name = Utils.ToStringEx(dt.Rows[i]["brand_name"]);
                    brand.brand_no = Utils.ToStringEx(dt.Rows[i]["brand_no"]);
                    lis.Add(brand);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBrand), ex);
            }
            return lis;
        }

        /// <summary>
        /// 获得供应商列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_sup> GetSupListNew(bi_supParam param)
        {
            // Returned empty when the query fails, yields null, or has no rows; partial when
            // mapping throws midway.
            List<bi_sup> lis = new List<bi_sup>();
            try
            {
                DalBrand db = new DalBrand();
                DataTable dt = db.GetSupListNew(param);
                // Guards against a null table, null rows and zero rows in one test, because `null
                // > 0` is false.
                if (dt?.Rows?.Count > 0)
                {
                    // The variable is reused, but a new `bi_sup` is created for each row, so list
                    // entries are distinct objects.
                    bi_sup brand = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        brand = new bi_sup();
                        // Every field is read only if its column exists. The same method therefore
                        // works with queries returning any subset of columns, and absent fields
                        // keep their defaults.
                        if (dt.Columns.Contains("softid"))
                        {
                            brand.softid = Utils.ToIntEx(dr["softid"]);
                        }
                        if (dt.Columns.Contains("sup_no"))
                        {
                            brand.sup_no = Utils.ToStringEx(dr["sup_no"]);
                        }
                        if (dt.Columns.Contains("sup_name"))
                        {
                            brand.sup_name = Utils.ToStringEx(dr["sup_name"]);
                        }
                        if (dt.Columns.Contains("sup_py"))
                        {
                            brand.sup_py = Utils.ToStringEx(dr["sup_py"]);
                        }
                        if (dt.Columns.Contains("sup_licence"))
                        {
                            brand.sup_licence = Utils.ToStringEx(dr["sup_licence"]);
                        }
                        if (dt.Columns.Contains("sup_man"))
                        {
                            brand.sup_man = Utils.ToStringEx(dr["sup_man"]);
                        }
                        if (dt.Columns.Contains("sale_man"))
                        {
                            brand.sale_man = Utils.ToStringEx(dr["sale_man"]);
                        }
                        if (dt.Columns.Contains("sup_tel"))
                        {
                            brand.sup_tel = Utils.ToStringEx(dr["sup_tel"]);
                        }
                        if (dt.Columns.Contains("sup_mobile"))
                        {
                            brand.sup_mobile = Utils.ToStringEx(dr["sup_mobile"]);
                        }
                        if (dt.Columns.Contains("sup_fax"))
                        {
                            brand.sup_fax = Utils.ToStringEx(dr["sup_fax"]);
                        }
                        if (dt.Columns.Contains("sup_email"))
                        {
                            brand.sup_email = Utils.ToStringEx(dr["sup_email"]);
                        }
                        if (dt.Columns.Contains("bank_acctno"))
                        {
                            brand.bank_acctno = Utils.ToStringEx(dr["bank_acctno"]);
                        }
                        if (dt.Columns.Contains("bank_no"))
                        {
                            brand.bank_no = Utils.ToStringEx(dr["bank_no"]);
                        }
                        if (dt.Columns.Contains("sup_addr"))
                        {
                            brand.sup_addr = Utils.ToStringEx(dr["sup_addr"]);
                        }
                        if (dt.Columns.Contains("sup_status"))
                        {
                            brand.sup_status = Utils.ToStringEx(dr["sup_status"]);
                        }
                        if (dt.Columns.Contains("settle_flag"))
                        {
                            brand.settle_flag = Utils.ToStringEx(dr["settle_flag"]);
                        }
                        if (dt.Columns.Contains("sup_memo"))
                        {
                            brand.sup_memo = Utils.ToStringEx(dr["sup_memo"]);
                        }
                        if (dt.Columns.Contains("supcls_no"))
                        {
                            brand.supcls_no = Utils.ToStringEx(dr["supcls_no"]);
                        }
                        if (dt.Columns.Contains("area_no"))
                        {
                            brand.area_no = Utils.ToStringEx(dr["area_no"]);
                        }
                        if (dt.Columns.Contains("taxreg_no"))
                        {
                            brand.taxreg_no = Utils.ToStringEx(dr["taxreg_no"]);
                        }
                        if (dt.Columns.Contains("invoice_type"))
                        {
                            brand.invoice_type = Utils.ToStringEx(dr["invoice_type"]);
                        }
                        // The last two flags are copied as strings, unconverted, like every other
                        // supplier field here.
                        if (dt.Columns.Contains("is_inprclow"))
                        {
                            brand.is_inprclow = Utils.ToStringEx(dr["is_inprclow"]);
                        }
                        if (dt.Columns.Contains("is_gylxshz"))
                        {
                            brand.is_gylxshz = Utils.ToStringEx(dr["is_gylxshz"]);
                        }
                        lis.Add(brand);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBrand), ex);
            }
            return lis;
        }

        /// <summary>
        /// 获得供应商列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_sup> GetSupList(bi_supParam param)
        {
            // Same failure contract as the other methods: logged exception, list returned with
            // whatever rows were mapped before it.
            List<bi_sup> lis = new List<bi_sup>();
            try
            {
                DalBrand db = new DalBrand();
                // No null check on the table; a null result throws on `dt.Rows` and the caught
                // exception leaves the list empty.
                DataTable dt = db.GetSupList(param);
                bi_sup brand;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    brand = new bi_sup();
                    // Name, number and pinyin are read without a column check, so the query must
                    // return all three. A missing one throws `ArgumentException` on the first row
                    // and gives an empty list.
                    brand.sup_name = Utils.ToStringEx(dt.Rows[i]["sup_name"]);
                    brand.sup_no = Utils.ToStringEx(dt.Rows[i]["sup_no"]);
                    brand.sup_py = Utils.ToStringEx(dt.Rows[i]["sup_py"]);
                    // The remaining columns are optional, so `GetSupList` can share these fields
                    // with `GetSupListNew` without requiring every query to return them.
                    if (dt.Columns.Contains("supcls_no"))
                    {
                        brand.supcls_no = Utils.ToStringEx(dt.Rows[i]["supcls_no"]);
                    }
                    if (dt.Columns.Contains("area_no"))
                    {
                        brand.area_no = Utils.ToStringEx(dt.Rows[i]["area_no"]);
                    }
                    if (dt.Columns.Contains("taxreg_no"))
                    {
                        brand.taxreg_no = Utils.ToStringEx(dt.Rows[i]["taxreg_no"]);
                    }
                    if (dt.Columns.Contains("invoice_type"))
                    {
                        brand.invoice_type = Utils.ToStringEx(dt.Rows[i]["invoice_type"]);
                    }
                    if (dt.Columns.Contains("is_inprclow"))
                    {
                        brand.is_inprclow = Utils.ToStringEx(dt.Rows[i]["is_inprclow"]);
                    }
                    if (dt.Columns.Contains("is_gylxshz"))
                    {
                        brand.is_gylxshz = Utils.ToStringEx(dt.Rows[i]["is_gylxshz"]);
                    }
                    // Added only after all fields are set, so a row that fails midway is not
                    // added.
                    lis.Add(brand);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBrand), ex);
            }
            return lis;
        }
    }
}
