/*
 * Uploads local point-of-sale records to a remote service in batches and reports progress through
 * events. UpPosSaleData drives a loop over four steps. GetTransferUp picks the table descriptions
 * for the chosen upload kind, and GetUpdataList reads the master table's keys. GetUpdataData loads
 * the matching rows for each key and serializes them to JSON. UpdataSvr encrypts, signs and posts
 * that JSON, then runs the back-up step for the same keys. The loop repeats until no keys or no
 * data come back, or an upload fails, and the last payload is kept in a static field shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.Transfer.DAL;
using MILELOR.SrvProxy;


namespace MILELOR.Food.Transfer.BLL
{
    /// <summary>
    /// 数据上传业务类
    /// </summary>
    public class BizUpload
    {
        /// <summary>
        /// Single data-access helper, used for every local query and for the back-up call after a
        /// successful upload.
        /// </summary>
        DalUpdata dalUp = new DalUpdata();

        /// <summary>
        /// Static, so every instance and thread sees the payload of whichever upload assigned it
        /// last; UpPosSaleData overwrites it on each pass.
        /// </summary>
        public static object upData = new object();

        public event Action<string> SendMsg;
        private void DoSendMsg(string msg)
        {
            if (SendMsg != null)
                SendMsg(msg);
        }

        /// <summary>
        /// Progress callback carrying the text and whether it reports normal progress (true) or an
        /// error (false); raising it is skipped when nobody has subscribed.
        /// </summary>
        public event Action<string, bool> UpShowMsg;
        private void DoShowMsg(string strMsg, bool isTrue)
        {
            if (UpShowMsg != null)
            {
                UpShowMsg(strMsg, isTrue);
            }
        }

        /// <summary>
        /// Uploads every pending batch of one kind and returns success only if the last upload
        /// succeeded. When the loop stops because no keys remain, bResult keeps the value from the
        /// previous pass, so a run that uploaded at least once ends true while errMsg is replaced.
        /// appKey is passed on to UpdataSvr and must have at least eight characters.
        /// </summary>
        public BizResult UpPosSaleData(string appKey,UpInfo upInfo)
        {
            BizResult result = new BizResult();
            RequestParam para = new RequestParam();

            // Failure is the default, so an exit on the first pass or an exception returns false.
            result.bResult = false;
            result.errMsg = "上传数据失败";

            string sql = string.Empty;
            string upDate = string.Empty;
            string json = string.Empty;

            try
            {
                // type is only used in progress and error messages, and unknown kinds read as
                // sales.
                string type = "销售";
                switch (upInfo)
                {
                    case UpInfo.Sales:
                        type = "销售";
                        break;
                    case UpInfo.DealData:
                        type = "交班";
                        break;
                    case UpInfo.Log:
                        type = "操作日志";
                        break;
                    case UpInfo.sortNo:
                        type = "排队叫号";
                        break;
                    default:
                        type = "销售";
                        break;
                }

                string path = Application.StartupPath;

                bool isLoop = true;
                // Each pass queries the keys again, so batches are handled one after another (for
                // example up to 100 sales masters per pass) until one of the stop conditions below
                // is hit.
                while (isLoop)
                {
                    //获取需要上传数据业务描述
                    upTableDesc[] upTable = GetTransferUp(upInfo);
                    //获取需要上传数据主键集合
                    string[] keys = GetUpdataList(upTable);

                    // Null means that no master rows matched, that the kind has no table
                    // description, or that the key query threw.
                    if (keys == null)
                    {
                        isLoop = false;
                        result.errMsg = "获取需要上传数据主键集合";
                        DoShowMsg("未获取到" + type + "上传数据集", true);
                        break;
                    }

                    // Quotes every key for later SQL use; for example, keys A1 and A2 give
                    // 'A1','A2', which GetUpdataData splits back apart on the commas.
                    string sheetNos = "'" + string.Join("','", keys) + "'";

                    DoShowMsg("正在获取门店" + type + "数据", true);
                    //获取对应销售数据
                    BizResult r1 = GetUpdataData(upInfo, upTable, sheetNos);
                    // GetUpdataData never returns null, and its oResult is null only when building
                    // the payload threw.
                    if (r1 == null || r1.oResult == null)//数据为空
                    {
                        isLoop = false;
                        result.bResult = false;
                        result.errMsg = "无上传数据";
                        DoShowMsg("门店无上传数据", true);
                        break;
                    }

                    upData = r1.oResult;

                    //上传销售数据
                    DoShowMsg("开始上传数据", true);
                    // isSync true makes UpdataSvr run the back-up step for these keys after a
                    // successful post.
                    BizResult r2 = UpdataSvr(upInfo, sheetNos.ToString(), upData.ToString(), appKey, true);
                    // On success the loop goes on with a fresh key query.
                    if (r2.bResult)
                    {
                        DoShowMsg("数据上传成功", true);
                        result.bResult = true;
                        result.errMsg = "上传成功";
                    }
                    else
                    {
                        DoShowMsg(type + "数据上传出错" + r2.errMsg, false);
                        result.bResult = false;
                        isLoop = false;
                        result.errMsg = "添加上传数据出错";
                    }

                    Log.WriteDebug("上传完成......");
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = "上传数据失败";
                Log.WriteDebug(typeof(BizDownData), ex);
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// 获取对应上传单据集合
        /// </summary>
        /// <param name="upInfo"></param>
        /// <returns></returns>
        private upTableDesc[] GetTransferUp(UpInfo upInfo)
        {
            // Returns null for any kind without a case, which makes GetUpdataList return null and
            // ends the upload loop.
            upTableDesc[] upTable = null;
            string sqlwhere = string.Empty;
            string sqlwhere2 = string.Empty;
            string sqlwhere3 = string.Empty;
            try
            {
                switch (upInfo)
                {
                    case UpInfo.Sales:
                        sqlwhere = " and  pay_status='02' and  sheet_no in(select  distinct sheet_no from pos_pay ) ";
                        // Master filter: sheets with pay_status '02', leaving out any sheet whose
                        // model '1' deposits from the last 24 hours add up to more than zero.
                        sqlwhere2 = "  and  pay_status='02' and sheet_no not in(select sheet_no from(select sheet_no,sum(deposit_amt) as deposit_amt from pos_deposit WHERE model='1' and TIMESTAMPDIFF(HOUR,oper_date,now())<=24  group by sheet_no  )a where deposit_amt>0) ";
                        //正常外卖单回写接口状态
                        sqlwhere3 = " and approve_flag = '1'  ";
                        // The master entry must be the only isMaster row, because GetUpdataList
                        // takes keys from the first master it finds and then stops. The other
                        // entries are looked up by TableName in GetUpdataData.
                        upTable = new upTableDesc[]
                        {
                            new upTableDesc()
                            {
                                // LIMIT 100 caps the number of keys taken in one loop pass.
                                TableName = "pos_master",
                                Fields = "*",
                                isMaster = true, 
                                sWhere = sqlwhere2,
                                FinishOper=FinishType.none,
                                size = "LIMIT 100"
                            },
                            new upTableDesc() 
                            {
                                TableName = "pos_detail",
                                Fields = "*",
                                isMaster = false , 
                                FinishOper=FinishType.none
                            },
                            new upTableDesc() 
                            {
                                TableName = "pos_pay",
                                Fields = "*",
                                isMaster = false, 
                                FinishOper=FinishType.none
                            },
                            new upTableDesc() 
                            {
                                TableName = "pos_detailcs",
                                Fields = "*", 
                                isMaster = false, 
                                FinishOper=FinishType.none
                            },
                            new upTableDesc() 
                            {
                                TableName = "pos_detailtaste",
                                Fields = "*", 
                                isMaster = false, 
                                FinishOper=FinishType.none
                            },
                            new upTableDesc() 
                            { 
                                TableName = "pos_saledesk",
                                Fields = "*", 
                                isMaster = false, 
                                FinishOper=FinishType.none
                            },
                            new upTableDesc() 
                            { 
                                TableName = "pos_deposit",
                                Fields = "*", 
                                isMaster = false,
                                sWhere=sqlwhere3,
                                FinishOper=FinishType.none
                            }
                        };
                        break;
                    case UpInfo.Log:
                        sqlwhere = "  and 1=1  ";
                        upTable = new upTableDesc[]
                        {
                            new upTableDesc()
                            { 
                                // Log keys come from flow_id.
                                TableName = "pos_log",
                                Fields = "*",
                                isMaster = true,
                                PrimaryKey="flow_id",
                                sWhere = string.Empty,
                                FinishOper=FinishType.update
                            }
                        };

                        break;
                    case UpInfo.DealData:
                        // Only shifts that have an end date are uploaded.
                        sqlwhere = " and ifnull(end_date,'')<>'' ";
                        upTable = new upTableDesc[]
                        {
                            new upTableDesc()
                            { 
                                // LIMIT 1 gives one shift per pass, which matches GetUpdataData
                                // serializing only the first deal entry.
                                TableName = "pos_deal",
                                Fields = "*", 
                                isMaster = true,
                                sWhere = sqlwhere,
                                FinishOper=FinishType.update,
                                PrimaryKey="deal_no",
                                size="LIMIT 1"
                            },
                            new upTableDesc()
                            { 
                                TableName = "pos_dealflow",
                                Fields = "*", 
                                isMaster = false,
                                PrimaryKey="deal_no",
                                FinishOper = FinishType.update
                            }
                        };

                        break;
                    case UpInfo.sortNo:
                        // Unlike the other filters, this one does not start with "and"; it is used
                        // by the key query overload that takes no soft id.
                        sqlwhere = " is_up='0'";
                        upTable = new upTableDesc[]
                        {
                            new upTableDesc()
                            { 
                                // create_date serves as the key column for queue rows.
                                TableName = "pos_sortdata_local",
                                Fields = "*", 
                                isMaster = true,
                                PrimaryKey = "create_date",
                                sWhere = sqlwhere
                            }
                        };

                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpload), ex);
            }
            return upTable;
        }

        /// <summary>
        /// 添加数据到远程库中
        /// </summary>
        /// <param name="sheetNo">同步单号</param>
        /// <param name="updata">需要上传数据表集合</param>
        /// <returns>BizResult.error:错误信息</returns>
        private BizResult UpdataSvr(UpInfo upInfo, string sheetNo, string updata, string key,bool isSync)
        {
            // Builds the request in three steps. The parameters are serialized to JSON, then
            // encrypted with the first eight characters of key (Substring throws if key is
            // shorter). The MD5 of the encrypted text is sent alongside it together with the full
            // key.
            string md5 = string.Empty;
            string jsonEncrypt = string.Empty;
            BizResult result = new BizResult();

            PosUpDataParam upParam = new PosUpDataParam();
            upParam.softId = Utils.ToStringEx(SysParam.softId);
            upParam.upInfo = Utils.ToStringEx(upInfo);
            upParam.userID = SysParam.operId;
            upParam.updata = updata;
            

            jsonEncrypt = JsonHelp.ToString(upParam);

            jsonEncrypt = IOEDString.Request(jsonEncrypt, key.Substring(0, 8));
            md5 = HashEncode.GetMD5(jsonEncrypt);

            RequestParam p = new RequestParam();
            p.Json = jsonEncrypt;
            p.key = key;
            p.Md5 = md5;
            p.bizType = BizType.Transfer;

            result = AliSrvProxy.WebRequest(pubQueryModel.PosUpData, p);

            // The back-up step runs only after a successful post with isSync set. Otherwise the
            // error text is logged, which also happens for a successful post when isSync is false.
            if (result.bResult && isSync)
            {
                dalUp.CopyTobak(upInfo, SysParam.softId, sheetNo);

            }
            else
            {
                Log.WriteDebug(result.errMsg);
            }

            return result;
        }

        /// <summary>
        /// 获取需要上传数据主键集合
        /// </summary>
        public string[] GetUpdataList(upTableDesc[] updataTable)
        {
            // Reads keys from the first isMaster description only. Returns null when the input is
            // null, has no master, the query returns no rows, or the query throws.
            string sql = string.Empty;
            DataTable dt = null;
            string[] upKeys = null;

            try
            {
                if (updataTable != null)
                {
                    foreach (var model in updataTable)
                    {
                        if (model.isMaster)//先设计主表同步数据
                        {
                            // The queue table is queried without the soft id, while every other
                            // master is filtered by SysParam.softId.
                            if (model.TableName == "pos_sortdata_local")
                            {
                                dt = dalUp.GetUpdataKeyList(model);
                            }
                            else
                            { 
                                dt = dalUp.GetUpdataKeyList(model, SysParam.softId);
                            }

                            if (dt != null && dt.Rows.Count > 0)
                            {
                                upKeys = new string[dt.Rows.Count];

                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    // Keys are read from the column named by PrimaryKey.
                                    upKeys[i] = dt.Rows[i][model.PrimaryKey].ToStringEx();
                                }

                            }
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpload), ex);
            }

            return upKeys;
        }

        /// <summary>
        /// 获取同步销售数据
        /// </summary>
        /// <param name="updataParam">同步表字段集合</param>
        /// <param name="sheetNos">单据号集合</param>
        /// <returns></returns>
        private BizResult GetUpdataData(UpInfo upInfo, upTableDesc[] updataParam, string sheetNos)
        {
            BizResult result = new BizResult();
            result.bResult = false;

            DataSet ds = new DataSet();
            // Splitting on commas yields quoted keys such as 'A1'; they are passed to GetUpData
            // still quoted and are trimmed only for sheet_no.
            string[] strSheetNos = sheetNos.Split(new char[] { ',' });
            string strUpdata = string.Empty;

            //销售单据上传结构体
            List<saleUpdata> lstUpdata = new List<saleUpdata>();
            //队列上传结构体
            List<pos_sortdata_local> lstSort = new List<pos_sortdata_local>();
            //Log上传结构体
            List<pos_log> llog = new List<pos_log>();
            //本条销售单结构体
            saleUpdata model = new saleUpdata();

            //销售上班结构体
            List<dealUpdata> lstDealUpdata = new List<dealUpdata>();

            try
            {
                // Queue rows are loaded once for the whole batch, using only the description's own
                // filter rather than the keys; the per-key loop below has no queue case.
                if (upInfo == UpInfo.sortNo)
                { 
                    DataTable dt = dalUp.GetUpData(updataParam[0]);

                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        lstSort = dalUp.SortModel(dt);
                    }
                }

                foreach (var sheetNo in strSheetNos)
                {
                    switch (upInfo)
                    {
                        case UpInfo.Sales:
                            #region 销售上传结构

                            model = new saleUpdata();
                            model.sheet_no = sheetNo.Trim('\'');

                            upTableDesc up = GetUpTableDesc(updataParam, "pos_master");
                            // Takes the first master row, so each key needs at least one master
                            // row; an empty list throws on indexing, and the catch then abandons
                            // the whole batch.
                            model.master = dalUp.MasterDtToList(dalUp.GetUpData(up, SysParam.softId, sheetNo))[0];
                            up = GetUpTableDesc(updataParam, "pos_detail");
                            model.detail = dalUp.DetailToList(dalUp.GetUpData(up, SysParam.softId, sheetNo));
                            up = GetUpTableDesc(updataParam, "pos_pay");
                            model.pay = dalUp.PayToList(dalUp.GetUpData(up, SysParam.softId, sheetNo));
                            up = GetUpTableDesc(updataParam, "pos_detailtaste");
                            model.tastes = dalUp.DetailTasteDtToLst(dalUp.GetUpData(up, SysParam.softId, sheetNo));
                            up = GetUpTableDesc(updataParam, "pos_saledesk");
                            model.saledesk = dalUp.SaleDeskModel(dalUp.GetUpData(up, SysParam.softId, sheetNo));
                            up = GetUpTableDesc(updataParam, "pos_deposit");
                            model.deposit = dalUp.DepositModel(dalUp.GetUpData(up, SysParam.softId, sheetNo));

                            lstUpdata.Add(model);

                            #endregion
                            break;
                        case UpInfo.Log:
                            #region 日志上传结构
                            // The row check avoids adding an entry for a key with no log row;
                            // LogModel then receives a fresh query result for the same key.
                            DataTable dtK = dalUp.GetUpData(updataParam[0], SysParam.softId, sheetNo);
                            if (dtK != null && dtK.Rows != null && dtK.Rows.Count > 0)
                            {
                                llog.Add(
                                    dalUp.LogModel(dalUp.GetUpData(updataParam[0], SysParam.softId, sheetNo))
                                );
                            }

                            #endregion
                            break;
                        case UpInfo.DealData:
                            #region 上班交班上传结构
                            // updataParam[0] and [1] are pos_deal and pos_dealflow, in the order
                            // GetTransferUp builds them.
                            lstDealUpdata.Add(
                                new dealUpdata()
                                {
                                    deals = dalUp.ToModels(dalUp.GetUpData(updataParam[0], SysParam.softId, sheetNo)),
                                    flows = dalUp.GetDealFlow(dalUp.GetUpData(updataParam[1], SysParam.softId, sheetNo))
                                });
                            #endregion
                            break;

                    }
                }

                // Each kind serializes its own list. For shift data only the first entry is sent,
                // and strUpdata stays empty if there is none.
                switch (upInfo)
                {
                    case UpInfo.Sales:
                        strUpdata = JsonHelp.ToString(lstUpdata);
                        Log.WriteDebug("上传销售数据" + strUpdata);
                        DoShowMsg("上传销售数据", true);
                        break;
                    case UpInfo.Log:
                        strUpdata = JsonHelp.ToString(llog);
                        Log.WriteDebug("上传Log数据" + strUpdata);
                        DoShowMsg("上传操作日志数据", true);
                        break;
                    case UpInfo.DealData:
                        if (lstDealUpdata != null && lstDealUpdata.Count > 0)
                        {
                            strUpdata = JsonHelp.ToString(lstDealUpdata[0]);
                            Log.WriteDebug("上传Deal数据" + strUpdata);
                            DoShowMsg("上传当班数据", true);
                        }
                        break;
                    case UpInfo.sortNo:
                        strUpdata = JsonHelp.ToString(lstSort);
                        Log.WriteDebug("上传排队数据" + strUpdata);
                        DoShowMsg("上传排队叫号数据", true);
                        break;
                }


                // Reports success even with an empty string when nothing was built; UpPosSaleData
                // stops only on a null oResult, so empty payloads are still posted.
                result.bResult = true;
                result.oResult = strUpdata;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpload), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取需要上传数据业务描述
        /// </summary>
        /// <param name="updataParam"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private upTableDesc GetUpTableDesc(upTableDesc[] updataParam, string tableName)
        {
            // Returns null when no description has that name.
            return updataParam.ToList().Where(p => p.TableName == tableName).FirstOrDefault();
        }
    }
}
