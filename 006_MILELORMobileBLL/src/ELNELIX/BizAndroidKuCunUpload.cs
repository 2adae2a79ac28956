/*
 * Validates a batch of uploaded records, each a master with detail lines, and turns them into
 * inserts for pda_t_upload_master and pda_t_upload_detail. NewPdAdd checks each master's softid,
 * rejects check_no values already stored, resolves each detail's stored code through BizGoods, and
 * queues every insert as a parameterized CommandInfo. Nothing is written until the whole list has
 * passed validation. The queued commands then go to DbHelperSQL.ExecuteSqlTranByUp in one call. A
 * failed check returns a Result with bResult false and an errMsg, and the duplicate cases also set
 * sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    public class BizAndroidKuCunUpload : IAndroidKuCunUpload
    {
        /// <summary>
        /// Holds the duplicate error code that NewPdAdd last chose; as an instance field it is
        /// shared by all calls on the same object.
        /// </summary>
        ErrorCode errorEr;
        /// <summary>
        ///  帆站掌Ⅱ 盘夜点单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result NewPdAdd(List<pdaUpdata> models)
        {
            var addResult = new Result();
            StringBuilder strSql = null;
            // bResult starts false so every early return reports failure; only the two final
            // success branches set it true.
            addResult.bResult = false;
            var parameters = new SqlParameter[] { };
            var cmdList = new List<CommandInfo>();

            var checkNo = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (var masterAndDetail in models)//pd_master 表
            {
                // Every master must be present and carry softid -5. The first entry that fails
                // aborts the whole batch, and because commands are only queued, nothing from this
                // call has been written yet.
                if (masterAndDetail.master == null || masterAndDetail.master.softid != -5)
                {
                    addResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return addResult;
                }
                var sawCorderNumber = masterAndDetail.master.check_no;
                // The count only sees rows already stored, not other entries in this models list,
                // so two entries sharing a check_no in one upload both pass this check.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_master", " check_no='" + SqlEscape(sawCorderNumber) + "' ")) > 0) //判断check_no是否重复
                {
                    // Tells the two duplicate cases apart. The same check_no with the same
                    // branch_no means the document was already uploaded. The same check_no under
                    // another branch means the client must choose a new number. Each case puts its
                    // own ErrorCode in sErrCode.
                    int count = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_master", " check_no='" + SqlEscape(sawCorderNumber) + "' and branch_no='" + SqlEscape(masterAndDetail.master.branch_no) + "'"));
                    if (count > 0)
                    {
                        addResult.bResult = false;
                        addResult.errMsg = ("单据重复，请勿重复上传");
                        errorEr = ErrorCode.上传门店单据重复;
                        addResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sawCorderNumber);
                        return addResult;
                    }
                    else
                    {
                        addResult.bResult = false;
                        addResult.errMsg = ("单据重复,需要修改单号");
                        errorEr = ErrorCode.上传门店单据已存在需要改单号;
                        addResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sawCorderNumber);
                        return addResult;
                    }
                }

                //处理主表
                strSql = new StringBuilder();
                strSql.Append("insert into pda_t_upload_master(");
                strSql.Append("[enter_batch],branch_no,[oper_id],[oper_date],use_flag,[check_no],[memo])");
                strSql.Append(" values (");
                strSql.Append("@enter_batch,@branch_no,@oper_id,@oper_date,@use_flag,@check_no,@memo)");
                // A fresh array is built for every command instead of refilling the previous one,
                // because each queued CommandInfo keeps its own parameters until the batch runs at
                // the end.
                parameters = new[] {
						new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@use_flag", SqlDbType.VarChar,1),
						new SqlParameter("@check_no", SqlDbType.VarChar,100),
						new SqlParameter("@memo", SqlDbType.VarChar,255)};
                parameters[0].Value = masterAndDetail.master.enter_batch;
                parameters[1].Value = masterAndDetail.master.branch_no;
                parameters[2].Value = masterAndDetail.master.oper_id;
                parameters[3].Value = masterAndDetail.master.oper_date;
                parameters[4].Value = masterAndDetail.master.use_flag;
                parameters[5].Value = masterAndDetail.master.check_no;
                parameters[6].Value = masterAndDetail.master.memo;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + masterAndDetail.master.softid + ",enter_batch：" + masterAndDetail.master.enter_batch + ",单号：" + masterAndDetail.master.check_no);

                foreach (var de in masterAndDetail.detail)//pda_t_upload_detail 表
                {
                    // The item must resolve and have a non-null item_subno; otherwise the whole
                    // batch is rejected with a message naming the check_no and the item.
                    var stritem = new BizGoods().GetPKChangeInfo(de.item_no);
                    if (stritem == null || stritem.item_subno == null)
                    {
                        addResult.errMsg = "前台盘点单号[" + masterAndDetail.master.check_no + "] 与其关联的商品ID:[" + de.item_no + "]名称[" + de.item_name + "] 不存在!";
                        return addResult;
                    }

                    // Sets the code stored as item_no. It uses the SM code for this colour and
                    // size when there is one, except that items whose item_no starts with "PK" and
                    // have their own barcode use that barcode. With no SM code the item barcode is
                    // used, and if that is also blank, item_subno. For example, "PK01" with SM
                    // code "S1" and barcode "B1" stores "B1". An item with no SM code and a blank
                    // barcode stores item_subno.
                    string strbarcode = new BizGoods().GetSMInfo(stritem.item_no, de.color_no, de.cm_no); //获取SM码信息 色码尺码
                    if (string.IsNullOrWhiteSpace(strbarcode))//获取SM码，优先使用SM码
                    {
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "赋值条码：" + stritem.barcode);
                        strbarcode = stritem.barcode;
                    }
                    else
                    {
                        //PK码优先使用其独立条码
                        if (!string.IsNullOrWhiteSpace(de.item_no) && de.item_no.Length > 2 && de.item_no.Substring(0, 2) == "PK" && !string.IsNullOrWhiteSpace(stritem.barcode))
                        {
                            strbarcode = stritem.barcode;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(strbarcode))//上商条码为空用货号扫
                    {
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "赋值货号：" + stritem.item_subno);
                        strbarcode = stritem.item_subno;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_detail(");
                    strSql.Append("[enter_batch],[flow_id],[item_no],[item_qty],color_no,cm_no)");
                    strSql.Append(" values (");
                    strSql.Append("@enter_batch,@flow_id,@item_no,@item_qty,@color_no,@cm_no)");

                    parameters = new[] {
						new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
						new SqlParameter("@flow_id", SqlDbType.Int),
						new SqlParameter("@item_no", SqlDbType.VarChar,30),
						new SqlParameter("@item_qty", SqlDbType.Decimal,14),
						new SqlParameter("@color_no", SqlDbType.VarChar,10),
						new SqlParameter("@cm_no", SqlDbType.VarChar,10)};
                    parameters[0].Value = de.enter_batch;
                    parameters[1].Value = de.flow_id;
                    parameters[2].Value = strbarcode;//为空传货号
                    // The quantity is scaled by unit_factor, fraction kept. For example, item_qty
                    // "3" with unit_factor 12 stores 36.
                    parameters[3].Value = UtilityHandler.ToDecimalEx(de.item_qty) * de.unit_factor;//商品数量
                    parameters[4].Value = de.color_no;
                    parameters[5].Value = de.cm_no;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                }// end foreach

            }// end foreach

            // An empty models list queues no commands and is reported as success without touching
            // the database.
            if (cmdList != null && cmdList.Count > 0)
            {
                // Success requires the execution call to return something that converts to an
                // integer above zero; anything else is reported as an upload failure.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
                {
                    addResult.errMsg = "上传成功！";
                    addResult.bResult = true;
                }
                else
                {
                    addResult.errMsg = "上传失败！";
                }
            }
            else
            {
                addResult.errMsg = "上传成功！";
                addResult.bResult = true;
            }
            return addResult;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside the quoted literals of the
        /// duplicate-check queries, for example O'Brien becomes O''Brien. Null stays null, and the
        /// string concatenation then adds it as an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
