/*
 * Builds paged SQLite queries for product categories, suppliers, brands and special package
 * products, each in its own DbHelperSQLite that is opened and disposed per call. Paging turns a
 * 1-based pageIndex and a pageSize into "limit offset,count", so pageIndex 3 with pageSize 20
 * gives "limit 40,20". The queries read the global SysPara.softid and SysPara.BranchNo as well as
 * the caller's parameter object. Supplier and brand queries alias their columns to cls_no and
 * cls_name, so they return the same column names as the category query. GetList first calls
 * isBranchData on a separate connection to decide whether to limit categories to the branch's own
 * list.
 */
using MILELOR.DBUtility;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 分类、门店、供应商、品牌
    /// </summary>
   public  class DalItemCls
    {
       /// <summary>
       /// 取商品分类
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <param name="isNocode">是否取库分类为"00"的商品（员工购为true）</param>
        public DataTable GetList(bi_clsparam param,bool isNocode=false)
        { 
           StringBuilder m_str = new StringBuilder();
           DataTable dt = null;
           SQLiteParameter[] parm = null;
           bool is_branchdata = false;
              
           // This check uses SysPara.softid, while the main query's @softid is bound from
           // param.sortid, so the two come from different sources.
           is_branchdata = isBranchData(SysPara.softid, SysPara.BranchNo); 

           using (DbHelperSQLite m_Tool = new DbHelperSQLite())
           {
               m_Tool.OpenConnection();
               m_str.Append("select cls_no,cls_name,parent_no,pos_disp,cls_sort ");
               m_str.Append(" FROM bi_cls where softid=@softid and parent_no=@parentNo");
                 // Category "0" is always left out; "00" is left out unless isNocode is true.
                 m_str.Append(" and cls_no<>'0'");
                 if (!isNocode)
                 {
                     m_str.Append(" and cls_no<>'00'");
                 }
                 // Only when the branch has at least one sys_branchdata row are categories limited
                 // to the data_no values listed for it; the subquery reuses @softid and binds
                 // @branch_no.
                 if (is_branchdata) m_str.Append(" and  cls_no IN(select data_no from sys_branchdata where softid=@softid and branch_no=@branch_no)");
               // pageIndex 1 with pageSize 50 gives "limit 0,50", the first fifty categories by
               // cls_no.
               m_str.AppendFormat(" order by cls_no asc limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
               parm = new SQLiteParameter[]
              {
                   new SQLiteParameter("@softid",DbType.String,20),
                   new SQLiteParameter("@parentNo",DbType.String,20),
                   new SQLiteParameter("@branch_no",DbType.String,20)
               };
               parm[0].Value = param.sortid;
               parm[1].Value = param.parentNo;
               // @branch_no is bound in every case, whether or not the subquery was appended.
               parm[2].Value = SysPara.BranchNo;
               dt = m_Tool.ExecuteDataTable(m_str.ToString(), parm);
           }
           return dt;
       }

       /// <summary>
       /// 取门店是否启动按门店权限定义(品牌、供应商、分类)
       /// </summary>
       private bool isBranchData(int softid, string branchNo)
       {
           StringBuilder m_str = new StringBuilder();
           bool isbranchdata = false;
           SQLiteParameter[] param = null;

           using (DbHelperSQLite m_Tool = new DbHelperSQLite())
           {
               m_Tool.OpenConnection();
               m_str.Append("select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no");
               param = new System.Data.SQLite.SQLiteParameter[]
              {
                   new System.Data.SQLite.SQLiteParameter("@softid",System.Data.DbType.Int32),
                   new System.Data.SQLite.SQLiteParameter("@branch_no",System.Data.DbType.String,20)
              };
               param[0].Value = softid;
               param[1].Value = branchNo;
               // Any count of one or more means the branch has its own data list; a count of zero
               // leaves the category query unrestricted.
               isbranchdata = Utils.ToIntEx(m_Tool.GetSingle(m_str.ToString(), param)) >=1?true:false;
           }
           return isbranchdata;
       }

       /// <summary>
        /// 取分类一条记录
       /// </summary>
       public DataTable GetClsInfo(string ClsNo)
       {
           StringBuilder m_str = new StringBuilder();
           DataTable dt = null;
           SQLiteParameter[] parm = null;
           using (DbHelperSQLite m_Tool = new DbHelperSQLite())
           {
               m_Tool.OpenConnection();
               m_str.Append("select cls_no,cls_name,parent_no,pos_disp,cls_sort ");
               m_str.Append(" FROM bi_cls where softid=@softid and cls_no=@cls_no");
               parm = new SQLiteParameter[]
              {
                   new SQLiteParameter("@softid",DbType.String,20),
                   new SQLiteParameter("@cls_no",DbType.String,20) 
              
               };
               // The software id comes from SysPara.softid rather than from an argument, and the
               // result is a table of zero or more rows for that cls_no.
               parm[0].Value = SysPara.softid;
               parm[1].Value = ClsNo;
               dt = m_Tool.ExecuteDataTable(m_str.ToString(), parm);
           }
           return dt;
       }


       /// <summary>
       ///取供应商列表
       ///</summary>
        public DataTable GetSupList(bi_clsparam param)
       {
           StringBuilder m_str = new StringBuilder();
           DataTable dt = null;
           SQLiteParameter[] parm = null;

           using (DbHelperSQLite m_Tool = new DbHelperSQLite())
           {
               m_Tool.OpenConnection();
               // Only suppliers with status '01' are returned; sup_no and sup_name are aliased so
               // callers read them as cls_no and cls_name.
               m_str.Append("select sup_no cls_no,sup_name cls_name,softid ");
               m_str.Append(" FROM bi_sup where softid=@softid  and sup_status='01'");
               m_str.AppendFormat(" order by sup_no asc limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
               parm = new SQLiteParameter[]
              {
                   new SQLiteParameter("@softid",DbType.String,20)
               };
               parm[0].Value = param.sortid;
               dt = m_Tool.ExecuteDataTable(m_str.ToString(), parm);
           }
           return dt;
       }

        /// <summary>
        ///取品牌列表
        ///</summary>
        public DataTable GetBrandList(bi_clsparam param)
        {
           StringBuilder m_str = new StringBuilder();
           DataTable dt = null;
           SQLiteParameter[] parm = null;

           using (DbHelperSQLite m_Tool = new DbHelperSQLite())
           {
               m_Tool.OpenConnection();
               // Unlike suppliers, brands have no status filter; every brand of the softid is
               // paged.
               m_str.Append("select brand_name cls_name,brand_no cls_no,softid ");
               m_str.Append(" FROM bi_brand where softid=@softid ");
               m_str.AppendFormat(" order by brand_no asc limit  {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
               parm = new SQLiteParameter[]
              {
                   new SQLiteParameter("@softid",DbType.String,20)
               };
               parm[0].Value = param.sortid;
               dt = m_Tool.ExecuteDataTable(m_str.ToString(), parm);
           }
           return dt;
        }
        //取特殊组合商品
        public DataTable GetSpcePackList(bi_itemparam param)
        {
           StringBuilder m_str = new StringBuilder();
           DataTable dt = null;
           SQLiteParameter[] parm = null;

           using (DbHelperSQLite m_Tool = new DbHelperSQLite())
           {
               m_Tool.OpenConnection();
               m_str.Append("select * from (");
               m_str.Append(" select a.* from spec_packmaster a,spec_packbranch b");
                // A package applies to a branch when its branch_jg is "*" or equals the first four
                // characters of SysPara.BranchNo; a BranchNo shorter than four characters makes
                // Substring throw ArgumentOutOfRangeException.
                m_str.AppendFormat(" where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01'", SysPara.BranchNo.Substring(0, 4));
                // Without a search key only this base select runs, so every active package for the
                // branch is paged.
                if (!string.IsNullOrEmpty(param.sechkey))
                {
                    var sechkey = param.sechkey.Replace("'", "''");
                    // queryType true gives an exact match and false a substring match; both sides
                    // are upper-cased, so the comparison ignores case, and the key has its quotes
                    // doubled first.
                    var barcodeConStr = $" = '{sechkey.ToUpper()}' ";
                    if (!param.queryType)
                    {
                        barcodeConStr = $" like '%{sechkey.ToUpper()}%' ";
                    }

                    m_str.AppendFormat(" and UPPER(item_barcode) {0}",  barcodeConStr);
                    // The same base select is repeated for barcode, sub number, py_code and name,
                    // and UNION drops duplicate rows, so a package matching several fields is
                    // listed once.
                    m_str.Append(" union select a.* from spec_packmaster a,spec_packbranch b");
                     m_str.AppendFormat(" where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01'", SysPara.BranchNo.Substring(0, 4));
                     m_str.AppendFormat(" and UPPER(item_subno) {0}",  barcodeConStr);
                     m_str.Append(" union select a.* from spec_packmaster a,spec_packbranch b");
                     m_str.AppendFormat(" where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01'", SysPara.BranchNo.Substring(0, 4));
                    m_str.AppendFormat(" and UPPER(py_code) {0}",  barcodeConStr);
                     m_str.Append(" union select a.* from spec_packmaster a,spec_packbranch b");
                     m_str.AppendFormat(" where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01'", SysPara.BranchNo.Substring(0, 4));
                    // The name test always uses a substring match without UPPER, whatever
                    // queryType says.
                    m_str.AppendFormat(" and item_name like '%{0}%'", sechkey);
                }
               // The softid filter and the paging are applied to the combined result c, after the
               // union, so the page boundaries cover all four matches together.
               m_str.Append(" )c where softid=@softid");
               m_str.AppendFormat(" order by item_barcode asc limit {0},{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
               parm = new SQLiteParameter[]
              {
                   new SQLiteParameter("@softid",DbType.String,20)
               };
               parm[0].Value = param.sortid;
               dt = m_Tool.ExecuteDataTable(m_str.ToString(), parm);
           }
           return dt;
        }
   }
}
