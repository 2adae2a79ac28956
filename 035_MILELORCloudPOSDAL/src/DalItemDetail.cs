/*
 * Reads parent items, their component links and the substitutes for each component from the
 * business SQLite database. Each query method builds one SQL statement and runs it through a
 * DbHelperSQLite opened on DbOperate.Business, which is disposed when its using block ends. The
 * result is then handed to a row mapper, or for counts read as a single value. GetMolds and
 * GetMoldsNew read every bi_item column by name without checking, while GetMolds1 and GetMolds2
 * test Columns.Contains first, so the narrow queries go through those two. Links come from
 * bi_itemcs (item_id to child_id), substitutes from bi_itemcs_detail (item_id and child_id to
 * chg_id), and no state is kept between calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;
namespace MILELOR.Cloud.POS.DAL
{
	/// <summary>
	/// 数据访问类:DalItemDetail
	/// </summary>
	public class DalItemDetail
	{
		
		/// <summary>
		/// 获取单笔明细[调整] 2016-6-23
		/// </summary>
		public List<bi_item> GetItemcs(bi_detailcsparam param)
		{
			// Lists the components of one parent: each bi_itemcs row for softid and itemId is
			// joined to the bi_item row of its child_id, so names, prices and flags describe the
			// child while cs_qty is its quantity in the parent. The constant 0 for salepri makes
			// GetMoldsNew overwrite sale_prc with 0, leaving the child's own price only in
			// zc_sale_prc.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.cs_qty,0 as salepri, b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
				strSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
				strSql.Append(" b.vip_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc, ");
				strSql.Append(" big_vipprc,big_inprc,big_barcode,itemcs_flag,b.print_flag   ");
				strSql.Append(" from  bi_itemcs a,bi_item b  ");
				strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
				strSql.AppendFormat(" and  a.softid={0} and a.item_id={1} ", param.softid,param.itemId);
				// GetMoldsNew reads each column by name without checking it exists, so this SELECT
				// list must keep salepri, print_flag, itemcs_flag and cs_qty; dropping one makes
				// the DataRow indexer throw ArgumentException.
				return GetMoldsNew(helper.ExecuteDataTable(strSql.ToString()));
			}
		}


       /// <summary>
		/// 获取单笔明细级次明细[调整]2016-6-23
		/// </summary>
		public List<bi_item> GetItemcsdetail(bi_detailcsparam param)
		{
			// Lists the substitutes recorded for one component: bi_itemcs_detail rows for the
			// parent itemId and the component child_id are joined on chg_id, so each result
			// describes the substitute item. add_amt comes back as salepri, so GetMoldsNew puts it
			// into sale_prc and keeps the substitute's own price in zc_sale_prc; a NULL add_amt
			// leaves sale_prc at the substitute's price.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.cs_qty,a.add_amt as salepri,b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
				strSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
				strSql.Append(" b.vip_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort, ");
				strSql.Append(" big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,b.print_flag ");
				strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
				strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
				strSql.AppendFormat(" and a.softid={0}  ", param.softid);
				strSql.AppendFormat(" and a.item_id={0} ", param.itemId);
				// Rows whose item_id equals child_id are left out, so a parent is never listed as
				// a substitute under itself.
				strSql.Append(" and a.item_id<>child_id ");
				strSql.AppendFormat(" and child_id={0} ", param.child_id);
				return GetMoldsNew(helper.ExecuteDataTable(strSql.ToString()));
			}
		}

		/// <summary>
		/// 获取单笔明细级次明细
		/// </summary>
		public List<bi_item> GetItemcsdetailNew(bi_detailcsparam param)
		{
			// Builds the choice list for one component: dt2 receives the bi_itemcs row for that
			// child with salepri 0.0, then every substitute row from dt1 is appended, so the
			// component comes first and its substitutes follow. DataTables live in memory, so both
			// stay usable after their helpers are disposed.
			DataTable dt1 = new DataTable();
			DataTable dt2 = new DataTable();
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.cs_qty,a.add_amt as salepri,b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
				strSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
				strSql.Append(" b.vip_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort, ");
				strSql.Append(" big_saleprc,big_vipprc,big_inprc,big_barcode,itemcs_flag,b.print_flag ");
				strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
				strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
				strSql.AppendFormat(" and a.softid={0}  ", param.softid);
				strSql.AppendFormat(" and a.item_id={0} ", param.itemId);
				strSql.Append(" and a.item_id<>child_id ");
				strSql.AppendFormat(" and child_id={0} ", param.child_id);
				dt1 = helper.ExecuteDataTable(strSql.ToString());
			}
			// This SELECT and the one above must keep the same columns in the same order, because
			// rows are copied from dt1 into dt2 by position through ItemArray, not by column name.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.cs_qty,0.0 as salepri, b.softid,b.item_id,b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name, ");
				strSql.Append(" b.item_alias,b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.sale_prc, ");
				strSql.Append(" b.vip_prc,b.sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc, ");
				strSql.Append(" big_vipprc,big_inprc,big_barcode,itemcs_flag,b.print_flag   ");
				strSql.Append(" from  bi_itemcs a,bi_item b  ");
				strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
				strSql.AppendFormat(" and  a.softid={0} and a.item_id={1} and child_id={2} ", param.softid, param.itemId,param.child_id);
				dt2 = helper.ExecuteDataTable(strSql.ToString());
			}
			// With no substitutes dt1 is empty and the result holds only the component row, or
			// nothing if the parent has no such child.
			if (dt1 != null && dt1.Rows.Count > 0)
			{
				
				foreach (DataRow row in dt1.Rows)
				{
					// Rows.Add with an object array creates a new row in dt2 from the values; a
					// DataRow of dt1 cannot be added as is, because it already belongs to another
					// table.
					dt2.Rows.Add(row.ItemArray);
				}
			}
			return GetMoldsNew(dt2);
		}

		/// <summary>
		/// 转Model对象
		/// </summary>
		public List<bi_item> GetMolds(DataTable dt)
		{
			// Maps rows of a query selecting the full bi_item column set plus cs_qty and
			// itemcs_flag into bi_item objects. Unlike GetMoldsNew it reads neither salepri nor
			// print_flag and leaves zc_sale_prc unset, but each column it reads must still be
			// present in dt.
			List<bi_item> pmlist = new List<bi_item>();
			bi_item pm;
			foreach (DataRow row in dt.Rows)
			{
				if (row != null)
				{
					pm = new bi_item();
					// NULL values arrive as DBNull.Value, whose ToString() is empty, so the != ""
					// test is what keeps NULL numeric columns away from int.Parse; text that is
					// not a number makes the parse throw FormatException.
					if (row["softid"] != null && row["softid"].ToString() != "")
					{
						pm.softid = int.Parse(row["softid"].ToString());
					}
					if (row["item_id"] != null && row["item_id"].ToString() != "")
					{
						pm.item_id = int.Parse(row["item_id"].ToString());
					}
					// String columns have no empty-text test, so a NULL cls_no becomes an empty
					// string instead of leaving the property at its default.
					if (row["cls_no"] != null)
					{
						pm.cls_no = row["cls_no"].ToString();
					}
					if (row["brand_no"] != null)
					{
						pm.brand_no = row["brand_no"].ToString();
					}
					if (row["item_flag"] != null)
					{
						pm.item_flag = row["item_flag"].ToString();
					}
					if (row["item_subno"] != null)
					{
						pm.item_subno = row["item_subno"].ToString();
					}
					if (row["item_barcode"] != null)
					{
						pm.item_barcode = row["item_barcode"].ToString();
					}
					if (row["item_name"] != null)
					{
						pm.item_name = row["item_name"].ToString();
					}
					if (row["item_alias"] != null)
					{
						pm.item_alias = row["item_alias"].ToString();
					}
					if (row["py_code"] != null)
					{
						pm.py_code = row["py_code"].ToString();
					}
					if (row["unit_no"] != null)
					{
						pm.unit_no = row["unit_no"].ToString();
					}
					if (row["maxunit_no"] != null)
					{
						pm.maxunit_no = row["maxunit_no"].ToString();
					}
					if (row["unit_factor"] != null && row["unit_factor"].ToString() != "")
					{
						pm.unit_factor = decimal.Parse(row["unit_factor"].ToString());
					}
					if (row["item_size"] != null)
					{
						pm.item_size = row["item_size"].ToString();
					}
					if (row["in_prc"] != null && row["in_prc"].ToString() != "")
					{
						pm.in_prc = decimal.Parse(row["in_prc"].ToString());
					}
					if (row["sale_prc"] != null && row["sale_prc"].ToString() != "")
					{
						pm.sale_prc = decimal.Parse(row["sale_prc"].ToString());
					}
					if (row["vip_prc"] != null && row["vip_prc"].ToString() != "")
					{
						pm.vip_prc = decimal.Parse(row["vip_prc"].ToString());
					}
					if (row["sup_no"] != null)
					{
						pm.sup_no = row["sup_no"].ToString();
					}
					if (row["item_status"] != null)
					{
						pm.item_status = row["item_status"].ToString();
					}
					if (row["integral_rate"] != null && row["integral_rate"].ToString() != "")
					{
						pm.integral_rate = decimal.Parse(row["integral_rate"].ToString());
					}
					if (row["sale_flag"] != null)
					{
						pm.sale_flag = row["sale_flag"].ToString();
					}
					if (row["stock_flag"] != null)
					{
						pm.stock_flag = row["stock_flag"].ToString();
					}
					if (row["zk_flag"] != null)
					{
						pm.zk_flag = row["zk_flag"].ToString();
					}
					if (row["item_sort"] != null && row["item_sort"].ToString() != "")
					{
						pm.item_sort = int.Parse(row["item_sort"].ToString());
					}

					if (row["big_inprc"] != null && row["big_inprc"].ToString() != "")
					{
						pm.big_inprc = decimal.Parse(row["big_inprc"].ToString());
					}
					if (row["big_saleprc"] != null && row["big_saleprc"].ToString() != "")
					{
						pm.big_saleprc = decimal.Parse(row["big_saleprc"].ToString());
					}
					if (row["big_vipprc"] != null && row["big_vipprc"].ToString() != "")
					{
						pm.big_vipprc = decimal.Parse(row["big_vipprc"].ToString());
					}
					if (row["big_barcode"] != null)
					{
						pm.big_barcode = row["big_barcode"].ToString();
					}
					// itemcs_flag and cs_qty are read without any check, so both columns must be
					// in the query; cs_qty ends up in item_qty.
					pm.itemcs_flag = Utils.ToStringEx(row["itemcs_flag"], false);
					pm.item_qty = Utils.ToDecimal(row["cs_qty"]);
					pmlist.Add(pm);
				}
			}
			return pmlist;
		}

		/// <summary>
		/// 转Model对象New  2015-5-27
		/// </summary>
		public List<bi_item> GetMoldsNew(DataTable dt)
		{
			// Same mapping as GetMolds with three additions: zc_sale_prc keeps the item's own
			// sale_prc, a non-empty salepri column replaces sale_prc, and print_flag is copied
			// into is_print. The three query methods that take a bi_detailcsparam all map through
			// here.
			List<bi_item> pmlist = new List<bi_item>();
			bi_item pm;
			foreach (DataRow row in dt.Rows)
			{
				if (row != null)
				{
					pm = new bi_item();
					if (row["softid"] != null && row["softid"].ToString() != "")
					{
						pm.softid = int.Parse(row["softid"].ToString());
					}
					if (row["item_id"] != null && row["item_id"].ToString() != "")
					{
						pm.item_id = int.Parse(row["item_id"].ToString());
					}
					if (row["cls_no"] != null)
					{
						pm.cls_no = row["cls_no"].ToString();
					}
					if (row["brand_no"] != null)
					{
						pm.brand_no = row["brand_no"].ToString();
					}
					if (row["item_flag"] != null)
					{
						pm.item_flag = row["item_flag"].ToString();
					}
					if (row["item_subno"] != null)
					{
						pm.item_subno = row["item_subno"].ToString();
					}
					if (row["item_barcode"] != null)
					{
						pm.item_barcode = row["item_barcode"].ToString();
					}
					if (row["item_name"] != null)
					{
						pm.item_name = row["item_name"].ToString();
					}
					if (row["item_alias"] != null)
					{
						pm.item_alias = row["item_alias"].ToString();
					}
					if (row["py_code"] != null)
					{
						pm.py_code = row["py_code"].ToString();
					}
					if (row["unit_no"] != null)
					{
						pm.unit_no = row["unit_no"].ToString();
					}
					if (row["maxunit_no"] != null)
					{
						pm.maxunit_no = row["maxunit_no"].ToString();
					}
					if (row["unit_factor"] != null && row["unit_factor"].ToString() != "")
					{
						pm.unit_factor = decimal.Parse(row["unit_factor"].ToString());
					}
					if (row["item_size"] != null)
					{
						pm.item_size = row["item_size"].ToString();
					}
					if (row["in_prc"] != null && row["in_prc"].ToString() != "")
					{
						pm.in_prc = decimal.Parse(row["in_prc"].ToString());
					}
					if (row["sale_prc"] != null && row["sale_prc"].ToString() != "")
					{
						pm.sale_prc = decimal.Parse(row["sale_prc"].ToString());
						// zc_sale_prc is set before the salepri override further down, so whenever
						// sale_prc is not NULL it keeps the bi_item price even after sale_prc is
						// replaced.
						pm.zc_sale_prc = decimal.Parse(row["sale_prc"].ToString());
					}
					if (row["vip_prc"] != null && row["vip_prc"].ToString() != "")
					{
						pm.vip_prc = decimal.Parse(row["vip_prc"].ToString());
					}
					if (row["sup_no"] != null)
					{
						pm.sup_no = row["sup_no"].ToString();
					}
					if (row["item_status"] != null)
					{
						pm.item_status = row["item_status"].ToString();
					}
					if (row["integral_rate"] != null && row["integral_rate"].ToString() != "")
					{
						pm.integral_rate = decimal.Parse(row["integral_rate"].ToString());
					}
					if (row["sale_flag"] != null)
					{
						pm.sale_flag = row["sale_flag"].ToString();
					}
					if (row["stock_flag"] != null)
					{
						pm.stock_flag = row["stock_flag"].ToString();
					}
					if (row["zk_flag"] != null)
					{
						pm.zk_flag = row["zk_flag"].ToString();
					}
					if (row["item_sort"] != null && row["item_sort"].ToString() != "")
					{
						pm.item_sort = int.Parse(row["item_sort"].ToString());
					}

					if (row["big_inprc"] != null && row["big_inprc"].ToString() != "")
					{
						pm.big_inprc = decimal.Parse(row["big_inprc"].ToString());
					}
					if (row["big_saleprc"] != null && row["big_saleprc"].ToString() != "")
					{
						pm.big_saleprc = decimal.Parse(row["big_saleprc"].ToString());
					}
					if (row["big_vipprc"] != null && row["big_vipprc"].ToString() != "")
					{
						pm.big_vipprc = decimal.Parse(row["big_vipprc"].ToString());
					}
					if (row["big_barcode"] != null)
					{
						pm.big_barcode = row["big_barcode"].ToString();
					}
					// This runs after sale_prc was loaded, so salepri wins. Example: sale_prc
					// 12.50 with add_amt 3 gives sale_prc 3 and zc_sale_prc 12.50; a bi_itemcs row
					// with salepri 0 gives sale_prc 0 and zc_sale_prc 12.50.
					if (row["salepri"] != null && row["salepri"].ToString() != "")
					{
						pm.sale_prc = decimal.Parse(row["salepri"].ToString());
					}
					// A NULL or empty print_flag leaves is_print at its default.
					if (row["print_flag"] != null && row["print_flag"].ToString() != "")
					{
						pm.is_print = row["print_flag"].ToString();
					}
					pm.itemcs_flag = Utils.ToStringEx(row["itemcs_flag"], false);
					pm.item_qty = Utils.ToDecimal(row["cs_qty"]);
					pmlist.Add(pm);
				}
			}
			return pmlist;
		}

		/// <summary>
		/// 获取套餐主商品
		/// </summary>
		public List<bi_item> GetEntreeItem(int softid)
		{
			// Returns each item flagged itemcs_flag='1' for the softid, ordered by softid then
			// item_id. The constant 1 as cs_qty makes GetMolds1 set item_qty to 1 for each, and
			// fields for columns not selected keep their defaults because GetMolds1 checks
			// Columns.Contains.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select 1 as cs_qty ,item_id,item_name,sale_prc,item_subno  ");
				strSql.Append("  from bi_item where  itemcs_flag='1' ");
				strSql.AppendFormat(" and softid={0}  ", softid);
				strSql.Append(" order by  softid,item_id ");
				return GetMolds1(helper.ExecuteDataTable(strSql.ToString()));
			}
		}


		/// <summary>
		/// 获取套餐级次明细
		/// </summary>
		public List<bi_item> GetItemcsList(int softid)
		{
			// Returns every component link of the softid in one list, ordered by parent then
			// child. In each bi_item, item_id is the parent id and child_id the component id,
			// while item_name, unit_no and sale_prc come from the component's bi_item row because
			// the join is on child_id.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.cs_qty,a.item_id,a.child_id, b.softid,b.item_name,b.unit_no,b.sale_prc ");
				strSql.Append(" from  bi_itemcs a,bi_item b  ");
				strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
				strSql.AppendFormat(" and  a.softid={0}  ", softid);
				strSql.Append(" order by a.softid,a.item_id,a.child_id ");
				return GetMolds1(helper.ExecuteDataTable(strSql.ToString()));
			}
		}

		/// <summary>
		/// 获取套餐明细
		/// </summary>
		public pos_detailcs GetItemcs(int softid, int itemId, int childId)
		{
			// Looks up one parent-component link. pos_detailcs starts as a new object and is
			// replaced only when a row is found, so a missing link yields an object with default
			// fields instead of null. Of the selected columns GetMolds2 copies softid, child_id,
			// item_name and cs_qty.
			pos_detailcs pos_detailcs = new pos_detailcs();
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.cs_qty,a.child_id, b.softid,b.item_name,b.unit_no,b.sale_prc ");
				strSql.Append(" from  bi_itemcs a,bi_item b  ");
				strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
				strSql.AppendFormat(" and  a.softid={0}  and a.item_id={1} and a.child_id={2}  ", softid, itemId,childId);
				strSql.Append(" order by a.softid,a.item_id,a.child_id ");
				DataTable dt = helper.ExecuteDataTable(strSql.ToString());
				if(dt!=null && dt.Rows!=null && dt.Rows.Count>0)
				{
					List<pos_detailcs> list = GetMolds2(dt);
					if(list.Count>0)
					{
						pos_detailcs = list.First();
					}
				}
				return pos_detailcs;
			}
		}
		
		/// <summary>
		/// 判断套餐是否存在
		/// </summary>
		public bool EstimateItemcs(int softid, int itemId, int childId)
		{
			// True when at least one bi_itemcs row links itemId to childId for the softid;
			// duplicate rows only raise the count and do not change the answer.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select count(*)  from  bi_itemcs ");
				strSql.AppendFormat("where  softid={0} and item_id={1} and child_id={2} ", softid, itemId,childId);
				return Utils.ToIntEx(helper.GetSingle(strSql.ToString())) >0;
			}
		}

       /// <summary>
		/// 判断套餐级次明细是否存在
		/// </summary>
		public bool EstimateItemcsdetail(int softid,int itemId,int childId,int chgId )
		{
			// Counts substitute rows for one component, ignoring rows where the parent equals the
			// component or the substitute equals the component. Example: a stored row with item_id
			// 100, child_id 200, chg_id 200 still makes the call with chgId 200 return false.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select count(*)  from bi_itemcs_detail ");
				strSql.AppendFormat("where  softid={0}  and item_id={1} ", softid, itemId);
				strSql.AppendFormat(" and child_id={0}  and chg_id={1} ", childId, chgId);
				strSql.Append(" and item_id<>child_id and chg_id<>child_id ");
				return Utils.ToIntEx(helper.GetSingle(strSql.ToString())) > 0;
			}
		}

        /// <summary>
		/// 获取套餐级次明细
		/// </summary>
		public pos_detailcs GetItemcsdetail(int softid,int itemId,int childId,int chgId)
		{
			// chg_id is returned under the alias child_id, so the pos_detailcs built by GetMolds2
			// carries the substitute's id in child_id, and item_name is the substitute's name
			// because the join is on chg_id. As in the lookup above, an empty result gives a new
			// default pos_detailcs.
			pos_detailcs pos_detailcs = new pos_detailcs();
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.chg_id as child_id,a.cs_qty,b.softid,b.item_name, ");
				strSql.Append(" b.unit_no,b.sale_prc ");
				strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
				strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
				strSql.AppendFormat("and  a.softid={0}  and a.item_id={1} ", softid, itemId);
				strSql.AppendFormat(" and a.child_id={0}  and a.chg_id={1} ", childId, chgId);
				strSql.Append(" and a.item_id<>child_id and a.chg_id<>a.child_id ");
				strSql.Append(" order by a.softid,a.item_id,a.child_id,a.chg_id ");
				DataTable dt = helper.ExecuteDataTable(strSql.ToString());
				if(dt!=null && dt.Rows!=null && dt.Rows.Count>0)
				{
					List<pos_detailcs> list = GetMolds2(dt);
					if(list.Count>0)
					{
						pos_detailcs = list.First();
					}
				}
				return pos_detailcs;
			}
		}

		/// <summary>
		/// 获取套餐级次明细
		/// </summary>
		public List<bi_item> GetItemcsdetailList(int softid, int itemId, int child_id)
		{
			// Lists all substitutes of one component. chg_id is aliased as item_id, so each
			// bi_item's item_id is the substitute id; child_id is not selected, so GetMolds1
			// leaves it at its default. Unlike GetItemcsdetail(param), rows whose chg_id equals
			// the component are excluded as well.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select a.chg_id as item_id,a.cs_qty,b.softid,b.item_name, ");
				strSql.Append(" b.unit_no,b.sale_prc ");
				strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
				strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
				strSql.AppendFormat(" and a.softid={0}  ", softid);
				strSql.AppendFormat(" and a.item_id={0} ", itemId);
				strSql.AppendFormat(" and child_id={0} ", child_id);
				strSql.Append(" and a.item_id<>child_id and a.chg_id<>a.child_id ");
				strSql.Append(" order by a.softid,a.item_id,a.child_id,a.chg_id ");
				return GetMolds1(helper.ExecuteDataTable(strSql.ToString()));
			}
		}

		/// <summary>
		/// 获取套餐条数
		/// </summary>
		public int GetItemcs(int softid, int itemId)
		{
			// Counts the bi_itemcs rows for the parent, that is how many component links it has;
			// count(*) yields 0 for a parent with no links, and the value passes through
			// Utils.ToIntEx.
			using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Business))
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append(" select count(*) from  bi_itemcs a ");
				strSql.AppendFormat(" where softid={0} and item_id={1} ", softid, itemId);
				return Utils.ToIntEx(helper.GetSingle(strSql.ToString()));
			}
		}

		/// <summary>
		/// 转Model对象
		/// </summary>
		public List<bi_item> GetMolds1(DataTable dt)
		{
			// Mapper for queries that select only some columns: each field is set only when dt has
			// that column and, for numeric fields, the value is not NULL, so absent columns leave
			// the bi_item defaults. It copies only softid, item_id, item_subno, item_name,
			// unit_no, unit_factor, sale_prc, child_id and cs_qty.
			List<bi_item> pmlist = new List<bi_item>();
			bi_item pm;
			foreach (DataRow row in dt.Rows)
			{
				if (row != null)
				{
					pm = new bi_item();
					if (row.Table.Columns.Contains("softid")&& row["softid"] != null &&row["softid"].ToString()!="")
					{
						pm.softid = int.Parse(row["softid"].ToString());
					}
					if (row.Table.Columns.Contains("item_id") && row["item_id"] != null && row["item_id"].ToString() != "")
					{
						pm.item_id = int.Parse(row["item_id"].ToString());
					}
					if (row.Table.Columns.Contains("item_subno") && row["item_subno"] != null)
					{
						pm.item_subno = row["item_subno"].ToString();
					}
					if (row.Table.Columns.Contains("item_name") && row["item_name"] != null)
					{
						pm.item_name = row["item_name"].ToString();
					}
					if (row.Table.Columns.Contains("unit_no") && row["unit_no"] != null)
					{
						pm.unit_no = row["unit_no"].ToString();
					}
					if (row.Table.Columns.Contains("unit_factor") && row["unit_factor"] != null && row["unit_factor"].ToString()!="" )
					{
						pm.unit_factor = decimal.Parse( row["unit_factor"].ToString());
					}
					if (row.Table.Columns.Contains("sale_prc") && row["sale_prc"] != null && row["sale_prc"].ToString() != "")
					{
						pm.sale_prc = decimal.Parse(row["sale_prc"].ToString());
					}
					if (row.Table.Columns.Contains("child_id") && row["child_id"] != null && row["child_id"].ToString() != "")
					{
						pm.child_id = int.Parse(row["child_id"].ToString());
					}
					// Once the column exists, cs_qty goes to Utils.ToDecimal without the
					// empty-text test the other numeric fields get.
					if (row.Table.Columns.Contains("cs_qty"))
						pm.item_qty = Utils.ToDecimal(row["cs_qty"]);
					pmlist.Add(pm);
				}
			}
			return pmlist;
		}

		/// <summary>
		/// 转明细Model对象
		/// </summary>
		public List<pos_detailcs> GetMolds2(DataTable dt)
		{
			// Same Columns.Contains pattern as GetMolds1 but builds pos_detailcs objects, and
			// cs_qty lands in cs_qty rather than item_qty. cost_prc and add_range are set only
			// when a query selects them; neither caller in this class does, so those fields keep
			// their defaults.
			List<pos_detailcs> pmlist = new List<pos_detailcs>();
			pos_detailcs pm;
			foreach (DataRow row in dt.Rows)
			{
				if (row != null)
				{
					pm = new pos_detailcs();
					if (row.Table.Columns.Contains("softid") && row["softid"] != null && row["softid"].ToString() != "")
					{
						pm.softid = int.Parse(row["softid"].ToString());
					}
					if (row.Table.Columns.Contains("child_id") && row["child_id"] != null && row["child_id"].ToString() != "")
					{
						pm.child_id = int.Parse(row["child_id"].ToString());
					}
					if (row.Table.Columns.Contains("item_subno") && row["item_subno"] != null)
					{
						pm.item_subno = row["item_subno"].ToString();
					}
					if (row.Table.Columns.Contains("item_name") && row["item_name"] != null)
					{
						pm.item_name = row["item_name"].ToString();
					}
					if (row.Table.Columns.Contains("cs_qty") && row["cs_qty"]!=null && row["cs_qty"].ToString()!="")
					{
						pm.cs_qty = decimal.Parse(row["cs_qty"].ToString());
					}
					if (row.Table.Columns.Contains("cost_prc") && row["cost_prc"] != null && row["cost_prc"].ToString() != "")
					{
						pm.cost_prc = decimal.Parse(row["cost_prc"].ToString());
					}
					if (row.Table.Columns.Contains("add_range") && row["add_range"] != null && row["add_range"].ToString() != "")
					{
						pm.add_range = decimal.Parse(row["add_range"].ToString());
					}
					pmlist.Add(pm);
				}
			}
			return pmlist;
		}
		

	}
}
