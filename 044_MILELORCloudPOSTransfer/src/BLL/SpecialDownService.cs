/*
 * Builds lists of SQL statement strings that bring bi_item in line with distributed price data,
 * without running any of them. Both methods first load config.xml from the working directory and
 * require its PosMainStyle node. They then go on only when
 * SysPara.Instance.setupOpSet.PosMainStyle is 2 or 3, and otherwise return an empty list.
 * GetItemInfoSQL turns each row of a JSON backup file into a delete-then-insert pair on bi_item.
 * UpdateItemPriceSQL emits ten correlated UPDATE statements that copy prices from bi_distprc into
 * bi_item columns. Any exception is swallowed, so the caller gets whatever statements were
 * collected before the failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer.DAL;
using System.IO;
using System.Xml;

namespace MILELOR.Cloud.POS.Transfer.BLL
{
    /// <summary>
    /// 特殊的方式进行传输数据
    /// </summary>
    public class SpecialDownService
    {
        /// <summary>
        /// 根据下载的备份数据生成删除SQL和添加SQL到列表中
        /// </summary>
        public static List<string> GetItemInfoSQL(int iTabIndex, string strPath)
        {
            // Statements are added in pairs, a delete followed by the insert for the same row, so
            // the caller must run them in list order for each row to be replaced rather than
            // duplicated.
            List<string> listSql = new List<string>();
            try
            {
                XmlDocument docConfig = new XmlDocument();
                // The path is relative to the process working directory, not the executable
                // folder. A missing or malformed file throws, which the catch below turns into an
                // empty list.
                string configPath = Environment.CurrentDirectory + "\\config.xml";
                docConfig.Load(configPath);
                XmlNode xElemRoot = docConfig.SelectSingleNode("SetupSet/setupOpSet/PosMainStyle");
                // The node only has to exist; its text is never read, and the actual style test
                // below uses the value already held by SysPara.
                if (xElemRoot == null)
                {
                    return listSql;
                }
                // Any style other than 2 or 3 yields an empty list even though the config node is
                // present.
                if (SysPara.Instance.setupOpSet.PosMainStyle != 2 && SysPara.Instance.setupOpSet.PosMainStyle != 3)
                    return listSql;


                StringBuilder wherebuilder;
                StringBuilder columnNamesBuilder;
                StringBuilder columnValuesBuilder;
                StringBuilder sqlbuilder;
                // The keys of this dictionary are the columns bi_item actually has; only JSON keys
                // found here become SQL columns.
                Dictionary<string, string> dicCol = TransCommon.GetDBTabCol("bi_item");
                // 给bi_distprc动态更新，取本机备份数据文件，生成BI_ITEM的SQL
                string strFileName = string.Format("{0}-{1}.txt", "bi_distprc_bak_item_info", iTabIndex);
                // For example, iTabIndex 3 with strPath "D:\bak" gives
                // "D:\bak\bi_distprc_bak_item_info-3.txt".
                string strFilePath = Path.Combine(strPath, strFileName);
                // A missing backup file is not an error; the method just returns the empty list.
                if (File.Exists(strFilePath))
                {
                    string strReadTxt = FileOP.ReadTxt(strFilePath);
                    // The file holds a JSON array of objects whose values are strings, so each row
                    // becomes a column-to-value dictionary.
                    List<Dictionary<string, string>> bi_distprcs = JsonHelp.ToObject<List<Dictionary<string, string>>>(strReadTxt);
                    foreach (Dictionary<string, string> dicRow in bi_distprcs)
                    {
                        // iCount counts only the columns kept after filtering, so the first kept
                        // column gets no separator even when earlier keys were skipped.
                        int iCount = 0;
                        wherebuilder = new StringBuilder();
                        columnNamesBuilder = new StringBuilder();
                        columnValuesBuilder = new StringBuilder();
                        foreach (string colItemName in dicRow.Keys)
                        {
                            // 只保留表中存在的字段，跳过last_date和last_change
                            if (!dicCol.ContainsKey(colItemName) || colItemName == "last_date" || colItemName == "last_change")
                            {
                                // Skipped columns appear in neither the delete condition nor the
                                // insert, so those columns take their defaults in the inserted
                                // row.
                                continue;
                            }
                            // A null value is written as an empty string, so the insert stores ''
                            // rather than NULL and the delete matches either '' or NULL.
                            string strValue = dicRow[colItemName] ?? string.Empty;
                            // In the condition, single quotes in the value are doubled so the
                            // literal stays closed; for example, O'Neil becomes name='O''Neil'.
                            string strWhere = dicRow[colItemName] == null
                                ? string.Format("({0}='' or {0} is null)", colItemName)
                                : string.Format("{0}='{1}'", colItemName, strValue.Replace("'", "''"));
                            if (iCount > 0)
                            {
                                wherebuilder.Append(" and " + strWhere);
                                columnNamesBuilder.Append("," + colItemName);
                                // Insert values are wrapped in double quotes with embedded double
                                // quotes doubled, unlike the single-quoted condition; for example,
                                // 5"x becomes "5""x".
                                columnValuesBuilder.Append(",\"" + strValue.Replace("\"", "\"\"") + "\"");
                            }
                            else
                            {
                                // The leading space keeps the first condition apart from the word
                                // "where" in the delete format below.
                                wherebuilder.Append(" " + strWhere);
                                columnNamesBuilder.Append(colItemName);
                                columnValuesBuilder.Append("\"" + strValue.Replace("\"", "\"\"") + "\"");

                            }
                            iCount++;
                        }
                        // 组成删除语句
                        sqlbuilder = new StringBuilder();
                        // The delete condition covers every kept column, so it removes only
                        // bi_item rows that already match this backup row on all of them.
                        sqlbuilder.AppendFormat("delete from {0} where {1}", "bi_item", wherebuilder);
                        listSql.Add(sqlbuilder.ToStringEx());

                        // 组成插入语句
                        sqlbuilder = new StringBuilder();
                        // The column list and value list come from the same loop, so their order
                        // and count always match.
                        sqlbuilder.AppendFormat("insert into {0} ({1}) values ({2})", "bi_item", columnNamesBuilder, columnValuesBuilder);
                        listSql.Add(sqlbuilder.ToStringEx());
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // After an exception the list can be partial, possibly ending with a delete that has
            // no matching insert.
            return listSql;
        }

        /// <summary>
        /// 根据下载的数据bi_distprc直接更新BI_ITEM表中价格
        /// </summary>
        public static List<string> UpdateItemPriceSQL(int Softid, string BranchNo)
        {
            List<string> listSql = new List<string>();
            try
            {
                XmlDocument docConfig = new XmlDocument();
                string configPath = Environment.CurrentDirectory + "\\config.xml";
                docConfig.Load(configPath);
                XmlNode xElemRoot = docConfig.SelectSingleNode("SetupSet/setupOpSet/PosMainStyle");
                if (xElemRoot == null)
                {
                    return listSql;
                }
                if (SysPara.Instance.setupOpSet.PosMainStyle != 2 && SysPara.Instance.setupOpSet.PosMainStyle != 3)
                    return listSql;

                // A zero or negative Softid falls back to SysPara.softid.
                if (Softid <= 0)
                    Softid = SysPara.softid;
                // A null or empty BranchNo falls back to SysPara.BranchNo.
                if (string.IsNullOrEmpty(BranchNo))
                    BranchNo = SysPara.BranchNo;
                // Single quotes are doubled because the branch is embedded in '...' literals, and
                // null becomes empty. Each statement that follows sets one bi_item price column to
                // item_prc from the bi_distprc row with the same softid, branch, use_flag '1',
                // item_id and a given prc_type code. The outer WHERE limits the update to items
                // that have such a row, so other items keep their current price. Softid and the
                // branch are each passed twice, once for the subquery and once for the outer
                // filter.
                BranchNo = (BranchNo ?? string.Empty).Replace("'", "''");
                // 按商品/规格/数量 进货价
                listSql.Add(string.Format("UPDATE bi_item SET in_prc = ( SELECT c.item_prc FROM bi_distprc c\r\n                        WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n                        AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "AI", Softid, BranchNo, "AI"));
                // 按商品/规格/数量 零售价
                listSql.Add(string.Format("UPDATE bi_item SET sale_prc = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "AS", Softid, BranchNo, "AS"));
                // 按商品/规格/数量 VIP价
                listSql.Add(string.Format("UPDATE bi_item SET vip_prc = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "AV", Softid, BranchNo, "AV"));
                // 按商品/规格/数量 VIP价2
                listSql.Add(string.Format("UPDATE bi_item SET vip_prc2 = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "AV2", Softid, BranchNo, "AV2"));
                // 按商品/规格/数量 VIP价3
                listSql.Add(string.Format("UPDATE bi_item SET vip_prc3 = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "AV3", Softid, BranchNo, "AV3"));

                // 按更多价格
                // 批发进价(big_inprc) BI
                listSql.Add(string.Format("UPDATE bi_item SET big_inprc = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "BI", Softid, BranchNo, "BI"));
                // 批发售价(big_saleprc) BS
                listSql.Add(string.Format("UPDATE bi_item SET big_saleprc = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "BS", Softid, BranchNo, "BS"));
                // 批发会员价(big_vipprc) BV
                listSql.Add(string.Format("UPDATE bi_item SET big_vipprc = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "BV", Softid, BranchNo, "BV"));
                // 批发会员价2(big_vipprc2) BV2
                listSql.Add(string.Format("UPDATE bi_item SET big_vipprc2 = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "BV2", Softid, BranchNo, "BV2"));

                // 批发会员价3(big_vipprc3) BV3
                listSql.Add(string.Format("UPDATE bi_item SET big_vipprc3 = ( SELECT c.item_prc FROM bi_distprc c\r\n\t                    WHERE c.softid = {0} AND c.branch_no = '{1}' AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{2}')\r\n                        WHERE item_id IN ( SELECT c.item_id FROM bi_distprc c WHERE c.softid = {3} AND c.branch_no = '{4}'\r\n\t                    AND c.use_flag = '1' AND bi_item.item_id = c.item_id AND c.prc_type = '{5}')", Softid, BranchNo, "BV3", Softid, BranchNo, "BV3"));
            }
            catch (Exception ex)
            {

            }
            // The ten statements are independent of one another, each writing a different bi_item
            // column, so their relative order does not affect the result.
            return listSql;
        }
    }
}
