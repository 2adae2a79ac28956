/*
 * Looks up spec-pack items and returns them as bi_item objects. A spec-pack item is a
 * spec_packmaster row that has a spec_packbranch row for '*' or for the current branch prefix, and
 * has pack_status '01'. GetSpecPackMasterModel and GetSpecPackMasterCount build the same UNION
 * query from a bi_itemparam: the first returns one page of rows and the second the total count, so
 * a change to one must be made in the other. GetQueryParam supplies the named parameters for both.
 * Every query runs through BaseRepository against DbOperate.ChangSha and reads SysPara.BranchNo,
 * which needs at least four characters or Substring throws.
 */
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalSpecPackMaster : BaseRepository
    {
        /// <summary>
        /// Used by both search methods to read the CheckBarCodeLast setting for param.softid; each
        /// instance of this class creates its own DalSystem.
        /// </summary>
        DalSystem dalsystem = new DalSystem();
        /// <summary>
        /// 获取单品用主条码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="masterId"></param>
        /// <returns></returns>
        public  bi_item GetSpecPackMaster(int softid, int masterId)
        {
            // Stays null when no row matches, so callers get null rather than an empty item.
            bi_item model = null;
            StringBuilder strSql = new StringBuilder();
            // softid is bound as a parameter, while the branch prefix and masterId are formatted
            // into the SQL text; the branch filter keeps packs linked to '*' or to the first four
            // characters of SysPara.BranchNo.
            strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and a.softid=@softid and a.master_id ='{1}'", SysPara.BranchNo.Substring(0, 4), masterId);
            var data = QueryList<bi_item>(strSql.ToString(), new { softid = softid }, DbOperate.ChangSha);
            // Only the first matching row is kept, and unlike GetSpecPackMasterModel no item_id,
            // child_id or unit fields are filled in here.
            if (data?.Count > 0)
            {
                model = data.FirstOrDefault();
            }
            return model;
        }
        /// <summary>
        /// 查询规格条码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_item> GetSpecPackMasterModel(bi_itemparam param)
        {

            // Two query shapes: a non-empty Item_Name searches item name and py_code only;
            // otherwise sechkey is tried against barcode, barcode tail, item_subno, py_code and
            // item name.
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(param.Item_Name))
            {

                // The outer select lists the columns explicitly, so every UNION arm (each
                // selecting a.*) is projected to one shape before filtering and paging.
                strSql.Append("select softid,master_id,item_subno,item_barcode,item_name,item_alias,py_code,sale_prc,vip_prc,vip_prc2,vip_prc3,oper_id,modify_date,memo,last_date,last_change,unit_no,week_str  ");
                strSql.Append(" from (");
                // QueryType.equal chooses exact comparison; any other value uses LIKE with the
                // value wrapped in % by GetQueryParam, so "cola" also matches "diet cola 330".
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " Item_name =@itemname", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                       " Item_name like @itemnamelike", SysPara.BranchNo.Substring(0, 4));
                }
                // UNION also removes duplicate rows, so an item matching by both name and py_code,
                // or linked to both '*' and the branch prefix, comes back once.
                strSql.Append(" union ");
                if (param.queryType == QueryType.equal)
                {
                    // py_code is upper-cased on the column side and the parameter is upper-cased
                    // in GetQueryParam, so this arm ignores case, while the name arm above
                    // compares Item_name as stored.
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " upper(py_code)= @itemnameupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " upper(py_code) like @itemnameupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                // softid is filtered once, outside the UNION, instead of in each arm.
                strSql.Append(")a where softid=@softid");
                // week_str acts as a per-day mask: a row is kept when the character at the
                // position given by DalSalePrice.GetDayOfWeek() is '1', or when week_str is null
                // or empty. With week_str "1111100" and position 6, SUBSTR yields '0' and the row
                // is dropped.
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", DalSalePrice.GetDayOfWeek());
                // pageIndex is 1-based: pageIndex 3 with pageSize 20 gives "limit 40,20", which
                // skips the first 40 rows.
                strSql.AppendFormat(" order by master_id limit {0},{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
            }
            else
            {
                // The tail-match arm below uses this setting only when it is above 5.
                int _barcodelast = Utils.ToIntEx(dalsystem.GetValue(param.softid.ToStringEx(), "CheckBarCodeLast"));
                strSql.Append("select softid,master_id,item_subno,item_barcode,item_name,item_alias,py_code,sale_prc,vip_prc,vip_prc2,vip_prc3,oper_id,modify_date,memo,last_date,last_change,unit_no ,week_str ");
                strSql.Append(" from (");
                if (param.queryType == QueryType.equal)
                {
                    // Barcode comparison upper-cases both sides, so letters in barcodes match
                    // regardless of case.
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " upper(item_barcode) =@sechkeyupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                       " upper(item_barcode) like @sechkeyupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(" union ");
                //如果最后几位自动输入 
                if (_barcodelast > 5 && _barcodelast == param.sechkey.Length)
                {
                    // The tail arm is added only when the setting is above 5 and sechkey has
                    // exactly that many characters. sechkey must then be non-null, because its
                    // Length is read directly. substr(item_barcode, length-(n-1), n) takes the
                    // last n characters: for n=6 and barcode "ABCDEFGHIJ" (length 10), it starts
                    // at position 5 and yields "EFGHIJ". The trailing " union " is appended inside
                    // the same if, so the UNION keywords stay balanced.
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                         "substr(item_barcode,length(item_barcode)-{1},{2})=@sechkey   and length(item_barcode)>5 ", SysPara.BranchNo.Substring(0, 4), Utils.ToIntEx(_barcodelast) - 1, _barcodelast);
                    strSql.Append(" union ");
                }
                // item_subno is always compared exactly, with the raw sechkey, whatever the query
                // type.
                strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and " +
                    " pack_status='01' and " +
                    " item_subno=@sechkey", SysPara.BranchNo.Substring(0, 4));
                strSql.Append(" union ");
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and " +
                        " pack_status='01' and " +
                        " upper(py_code)  = @sechkeyupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        "  upper(py_code)  like @sechkeyupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(" union ");
                if (param.queryType == QueryType.equal)
                {
                    // In this branch the item name is compared upper-cased, unlike the Item_Name
                    // branch above.
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and " +
                        " pack_status='01' and " +
                        " upper(item_name)  = @sechkeyupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        "  upper(item_name)  like @sechkeyupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(")a where softid=@softid");
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", DalSalePrice.GetDayOfWeek());
                // Same 1-based paging as the name branch.
                strSql.AppendFormat("  order by master_id limit {0},{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
            }
            // GetQueryParam always supplies every named parameter, including those the chosen
            // branch does not reference.
            var data = QueryList<bi_item>(strSql.ToString(), GetQueryParam(param), DbOperate.ChangSha);
            if (data != null && data.Count > 0)
            {
                // Each returned row becomes a primary, single-quantity line keyed by master_id;
                // child_id is assigned after item_id, so it also receives master_id.
                data.ForEach(
                    x =>
                    {
                        x.item_id = x.master_id;
                        x.itemcs_flag = "1";
                        x.isPrimary = true;
                        x.item_qty = 1;
                        x.child_id = x.item_id;
                        x.unit_type = "A";
                    }
                    );
            }
            // A null or empty result is returned as is.
            return data;
        }

        public List<bi_item> DataRowToModel(System.Data.DataTable dts)
        {
            // Fills only item_id and unit_no from the row, plus the same fixed flags as
            // GetSpecPackMasterModel; the table must have master_id and unit_no columns.
            List<bi_item> list = new List<bi_item>();
            bi_item model = null;
            foreach (System.Data.DataRow row in dts.Rows)
            {
                model = new bi_item();
                if (row != null)
                {
                    // A DBNull master_id gives "" from ToString and is skipped, leaving item_id at
                    // its default; non-numeric text makes int.Parse throw.
                    if (row["master_id"] != null && row["master_id"].ToString() != "")
                    {
                        model.item_id = int.Parse(row["master_id"].ToString());
                    }
                    
                    model.itemcs_flag = "1";
                    model.isPrimary = true;
                    model.item_qty = 1;
                    // Copies item_id after it has been set, so child_id equals master_id or stays
                    // at the default.
                    model.child_id = model.item_id;
                    model.unit_type = "A";
                    model.unit_no = row["unit_no"].ToStringEx();
                }
                // The model is added even when row is null, so the list has one entry per table
                // row.
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 查询规格条码记录数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetSpecPackMasterCount(bi_itemparam param)
        {
            // Same query as GetSpecPackMasterModel, wrapped in count(1) and without order or
            // limit, so the result is the total across all pages.
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(param.Item_Name))
            {
                strSql.Append("select count(1)   ");
                strSql.Append(" from (");
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " Item_name =@itemname", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                       " Item_name like @itemnamelike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(" union ");
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " upper(py_code)= @itemnameupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " upper(py_code) like @itemnameupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(")a where softid=@softid");
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", DalSalePrice.GetDayOfWeek());
            }
            else
            {
                // Read again here, so the count uses the same tail-match decision as the page
                // query.
                int _barcodelast = Utils.ToIntEx(dalsystem.GetValue(param.softid.ToStringEx(), "CheckBarCodeLast"));
                strSql.Append("select  count(1)  ");
                strSql.Append(" from (");
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        " upper(item_barcode) =@sechkeyupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                       " upper(item_barcode) like @sechkeyupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(" union ");
                //如果最后几位自动输入 
                if (_barcodelast > 5 && _barcodelast == param.sechkey.Length)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                         "substr(item_barcode,length(item_barcode)-{1},{2})=@sechkey   and length(item_barcode)>5 ", SysPara.BranchNo.Substring(0, 4), Utils.ToIntEx(_barcodelast) - 1, _barcodelast);
                    strSql.Append(" union ");
                }
                strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and " +
                    " pack_status='01' and " +
                    " item_subno=@sechkey", SysPara.BranchNo.Substring(0, 4));
                strSql.Append(" union ");
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and " +
                        " pack_status='01' and " +
                        " upper(py_code)  = @sechkeyupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        "  upper(py_code)  like @sechkeyupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(" union ");
                if (param.queryType == QueryType.equal)
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and " +
                        " pack_status='01' and " +
                        " upper(item_name)  = @sechkeyupper", SysPara.BranchNo.Substring(0, 4));
                }
                else
                {
                    strSql.AppendFormat("select a.* from spec_packmaster a, spec_packbranch b where a.softid=b.softid and a.master_id=b.master_id and b.branch_jg in('*','{0}') and pack_status='01' and " +
                        "  upper(item_name)  like @sechkeyupperlike", SysPara.BranchNo.Substring(0, 4));
                }
                strSql.Append(")a where softid=@softid");
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", DalSalePrice.GetDayOfWeek());
            }
            // Query<int> returns the single count(1) value.
            return Query<int>(strSql.ToString(), GetQueryParam(param), DbOperate.ChangSha);
        }

        /// <summary>
        /// 生成查询参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private static object GetQueryParam(bi_itemparam param)
        {
            // A null Item_Name or sechkey becomes an empty string, so the wrapped values become
            // "%%", which matches any non-null column under LIKE.
            string itemName = param.Item_Name ?? string.Empty;
            string sechkey = param.sechkey ?? string.Empty;
            // Example: sechkey "ab1" gives sechkey "ab1", sechkeyupper "AB1" and sechkeyupperlike
            // "%AB1%"; the Item_Name values are built the same way.
            return new
            {
                softid = param.softid,
                itemname = itemName,
                itemnamelike = "%" + itemName + "%",
                itemnameupper = itemName.ToUpper(),
                itemnameupperlike = "%" + itemName.ToUpper() + "%",
                sechkey = sechkey,
                sechkeyupper = sechkey.ToUpper(),
                sechkeyupperlike = "%" + sechkey.ToUpper() + "%"
            };
        }
    }
}
