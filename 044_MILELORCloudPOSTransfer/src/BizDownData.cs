using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer.DAL;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Utility;
using Result = MILELOR.Cloud.POS.Transfer.Model.Result;

namespace MILELOR.Cloud.POS.Transfer
{
    /// <summary>
    /// 下载基础数据 over the POS service (WCF, PosProxy): the tables of cm_trans with their local
    /// change numbers go up, the server answers with a zip of changed rows, which is unpacked and
    /// written to the local tables (down_flag moves to the server's change number). Used by the
    /// download screens of 009 and 031 and by the Cloud logins (IsDownData, DwTabcompare).
    /// </summary>
    public class BizDownData
    {
        public event Action<string> SendMsg;

        private void DoSendMsg(string msg)
        {
            if (SendMsg != null) SendMsg(msg);
        }

        /// <summary>
        /// 下载数据: bResult is true once the server's tables are in the local database (or the
        /// server has nothing new).
        /// </summary>
        public Result GetData(ProgressBar prgDown, string srvAddr, string appKey, string softid, string zipType)
        {
            Result br = new Result();
            br.bResult = false;
            br.errMsg = "下载数据失败";
            try
            {
                string appPath = Application.StartupPath;
                Log.WriteDebug("获取下载数据列表");
                DoSendMsg("获取下载数据列表");
                string postJson = IOEDString.Request(JsonHelp.ToString(GetDownTab(softid)), appKey.Substring(0, 8));
                string md5 = HashEncode.GetMD5(postJson);
                SetProgressBarValue(prgDown, 2);

                DoSendMsg("正在下载数据");
                Result result = PosProxy.NetRequest(srvAddr, NetReqEnum.DownData, postJson, md5, appKey);
                SetProgressBarValue(prgDown, 5);
                if (!result.bResult)
                {
                    br.errMsg = result.errMsg;
                    br.sErrCode = result.sErrCode;
                    return br;
                }
                DownDataReult dataReult = JsonHelp.ToObject<DownDataReult>(Utils.ToStringEx(result.oResult));
                if (dataReult == null || !dataReult.boolReturn)
                {
                    br.errMsg = dataReult?.errMsg;
                    br.sErrCode = dataReult?.sErrCode;
                    return br;
                }
                if (dataReult.bData == null)
                {
                    br.bResult = true;
                    br.errMsg = "无数数据";
                    SetProgressBarValue(prgDown, 10);
                    return br;
                }
                if (HashEncode.GetMD5(dataReult.bData) != dataReult.sMd5)
                {
                    br.errMsg = "文件不完整或错误";
                    return br;
                }

                string dePath = Path.Combine(appPath, "downLoad");
                if (Directory.Exists(dePath)) Directory.Delete(dePath, true);
                Directory.CreateDirectory(dePath);
                string strPathfile = Path.Combine(appPath, "downdata.data");
                DoSendMsg("数据下载完成");
                File.WriteAllBytes(strPathfile, dataReult.bData);
                SetProgressBarValue(prgDown, 7);

                DoSendMsg("解析数据文件");
                Zip.UnZip(strPathfile, dePath, appPath, zipType, "ZIP_PASSWORD_PLACEHOLDER");
                SetProgressBarValue(prgDown, 8);

                DoSendMsg("导入数据信息");
                if (AddTaBData(dePath, Utils.ToStringEx(dataReult.errMsg)))
                {
                    DoSendMsg("数据下载成功");
                    br.bResult = true;
                    br.errMsg = "下载成功";
                }
                else
                {
                    DoSendMsg("数据下载出错!");
                    br.errMsg = "添加下载数据出错";
                }
                SetProgressBarValue(prgDown, 10);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizDownData), ex);
            }
            return br;
        }

        /// <summary>
        /// 是否需要下载: the server's own Result for this terminal's tables (bResult true: there is
        /// data to download; oResult the data version, e.g. 2005 for an opening clear-down). A
        /// failed request comes back as PosProxy's Result.
        /// </summary>
        public Result IsDownData(string srvAddr, string appKey, string branchNo, string softId)
        {
            Result result = new Result();
            try
            {
                string postJson = IOEDString.Request(JsonHelp.ToString(GetDownTab(softId)), appKey.Substring(0, 8));
                string md5 = HashEncode.GetMD5(postJson);
                result = PosProxy.NetRequest(srvAddr, NetReqEnum.IsDownData, postJson, md5, appKey);
                if (result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult)) ?? new Result();
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDownData), ex);
            }
            return result;
        }

        /// <summary>
        /// 下载表对比: gives this terminal every download table of the standard list (cm_trans
        /// softid -1) that it lacks; a terminal with none gets the whole list. True when a table was
        /// added.
        /// </summary>
        public bool DwTabcompare(string softid, string branchNo)
        {
            DalGetDownTab dalPost = new DalGetDownTab();
            bool state = false;
            try
            {
                DataTable dtrecord = dalPost.GetDownList(softid, true);
                DataTable dtstand = dalPost.GetDownList("-1", true);
                if (dtrecord.Rows.Count > 0)
                {
                    foreach (DataRow stand in dtstand.Rows)
                    {
                        string tabid = Utils.ToStringEx(stand["table_id"]);
                        bool blnExit = false;
                        foreach (DataRow record in dtrecord.Rows)
                        {
                            if (tabid == Utils.ToStringEx(record["table_id"]))
                            {
                                blnExit = true;
                                break;
                            }
                        }
                        if (!blnExit)
                        {
                            dalPost.InSerTabCmtrans(softid, branchNo, tabid, -1);
                            state = true;
                        }
                    }
                }
                else
                {
                    state = dalPost.CreateDefaultDownList(softid, branchNo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
            return state;
        }

        /// <summary>
        /// 下载文件: saves url under fileName (relative to the program folder); false when the
        /// download fails.
        /// </summary>
        public bool DownFile(string url, string fileName)
        {
            try
            {
                string path = Path.Combine(Xml.AppPath, fileName);
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (Stream file = new FileStream(path, FileMode.Create))
                {
                    stream.CopyTo(file);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
                return false;
            }
        }

        private void SetProgressBarValue(ProgressBar probar, int value)
        {
            try
            {
                if (probar.InvokeRequired)
                    probar.Invoke(new System.Threading.ThreadStart(() => { probar.Value = value; }));
                else
                    probar.Value = value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
        }

        /// <summary>
        /// The download tables of cm_trans (this terminal's and the common ones, softid 0) with
        /// their local change numbers.
        /// </summary>
        private List<DownTabParam> GetDownTab(string softId)
        {
            List<DownTabParam> tabs = new List<DownTabParam>();
            DataTable dt = new DalGetDownTab().GetDownList(softId, false);
            foreach (DataRow row in dt.Rows)
            {
                DownTabParam downTab = new DownTabParam();
                downTab.sTablename = Utils.ToStringEx(row["table_id"]);
                downTab.iLocalChange = Utils.ToIntEx(row["down_flag"]);
                downTab.iIsBranch = Utils.ToIntEx(row["IsBranch"]);
                if (Utils.ToStringEx(row["softid"]) == "0")
                {
                    downTab.sWhere = "0";
                }
                tabs.Add(downTab);
            }
            return tabs;
        }

        /// <summary>
        /// Writes the unpacked tables: data.txt lists them (DwTabDataInfo); each table's rows are in
        /// "{table}-{index}.txt" ("{table}0-{index}.txt" for the common ones). "_bak" tables list
        /// the rows deleted on the server.
        /// </summary>
        private bool AddTaBData(string strPath, string fileKey)
        {
            DalDwTabData dalPost = new DalDwTabData();
            string strfile = Path.Combine(strPath, "data.txt");
            if (!File.Exists(strfile)) strfile = Path.Combine(strPath, fileKey, "data.txt");
            if (!File.Exists(strfile)) return false;
            string reTab = FileOP.ReadTxt(strfile);
            if (string.IsNullOrEmpty(reTab)) return false;

            List<DwTabDataInfo> tabinfos = JsonHelp.ToObject<List<DwTabDataInfo>>(reTab);
            List<DwTabDataInfo> listbakTab = tabinfos.FindAll(p => p.sTablename.Contains("_bak"));
            if (listbakTab.Count > 0)
            {
                DoSendMsg("正在删除已删除的数据");
                DelTabInfo(strPath, fileKey, listbakTab);
            }
            foreach (DwTabDataInfo item in tabinfos)
            {
                if (item.iRecordCount <= 0 || item.sTablename.Contains("_bak")) continue;
                string tabFile = GetTabFile(strPath, fileKey, item);
                if (!File.Exists(tabFile)) continue;
                List<string> delLst;
                List<string> cmd = TransCommon.TOInsertSql(item.softid, item.sTablename, FileOP.ReadTxt(tabFile), item.iMaxChange, out delLst);
                delLst.AddRange(cmd);
                if (delLst.Count > 0) dalPost.AddData(delLst);
            }
            return true;
        }

        private static string GetTabFile(string strPath, string fileKey, DwTabDataInfo item)
        {
            string name = item.softid == 0
                ? string.Format("{0}0-{1}.txt", item.sTablename, item.iTabIndex)
                : string.Format("{0}-{1}.txt", item.sTablename, item.iTabIndex);
            string file = Path.Combine(strPath, name);
            return File.Exists(file) ? file : Path.Combine(strPath, fileKey, name);
        }

        /// <summary>
        /// Deletes the rows a "_bak" table lists from its table, keeps them in the local "_bak"
        /// table and moves its down_flag on.
        /// </summary>
        private void DelTabInfo(string strPath, string fileKey, List<DwTabDataInfo> listdwTab)
        {
            DalDwTabData dalPost = new DalDwTabData();
            foreach (DwTabDataInfo item in listdwTab)
            {
                string tabFile = GetTabFile(strPath, fileKey, item);
                if (!File.Exists(tabFile)) continue;
                List<Dictionary<string, string>> rows = JsonHelp.ToObject<List<Dictionary<string, string>>>(FileOP.ReadTxt(tabFile));
                if (rows == null || rows.Count == 0) continue;
                dalPost.DelBakRows(item.sTablename, rows, TransCommon.GetDBTabCol(item.sTablename).Keys);
                dalPost.ChgDBFlag(item.sTablename, item.iMaxChange, Model.FlagType.down_flag, item.softid, SysPara.BranchNo);
            }
        }
    }
}
