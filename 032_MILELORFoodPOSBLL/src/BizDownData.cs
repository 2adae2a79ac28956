/*
 * Synchronizes the local POS database with data downloaded from the server. GetData drives the
 * whole run. It records the transfer state with DwTabcompare, then builds a request from the local
 * transfer table list (GetDownTab feeding GetDtDowTab) in GetLoadDownData. It checks the reply's
 * MD5, writes and unzips the payload into a fresh downLoad folder, and imports it with AddTaBData.
 * AddTaBData reads the data.txt manifest and works in a fixed order: it runs sys_updata scripts,
 * applies tables whose names contain _bak through DelTabInfo, inserts the remaining tables, copies
 * images for bi_pic, and refreshes branch prices. Progress text goes to SendMsg subscribers. Most
 * steps catch and log their own exceptions and report only through a bool or result.
 */
using DalItemInfo = MILELOR.Food.Transfer.DAL.DalItemInfo;
using DalGetDownTab = MILELOR.Food.Transfer.DAL.DalGetDownTab;
using DalDwTabData = MILELOR.Food.Transfer.DAL.DalDwTabData;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizDownData
    {
        /// <summary>
        /// Subscribers receive a progress message and a flag. The flag defaults to true, and
        /// GetData passes false for errors and for the no-update case.
        /// </summary>
        public event Action<string, bool> SendMsg;

        /// <summary>
        /// Does nothing when no handler is attached, so GetData works without any UI listening.
        /// </summary>
        void DoSendMsg(string msg, bool istrue = true)
        {
            if (SendMsg != null)
                SendMsg(msg, istrue);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">文件在服务器的位置</param>
        /// <param name="fileName">保存的文件名称</param>
        public bool DownFile(string url, string fileName)
        {
            // Saves into a file under Xml.AppPath, and FileMode.Create overwrites any existing
            // file of that name. Any exception during request, read or write only turns the result
            // into false.
            bool bResult = true;
            try
            {
                string FileName = Path.Combine(Xml.AppPath, fileName);
                //创建新的Web请求对象
                System.Net.HttpWebRequest httpWebRequest = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
                //获取指定的Internet资源的响应
                using (System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse())
                using (Stream stream = httpWebResponse.GetResponseStream())
                using (Stream stream2 = new FileStream(FileName, FileMode.Create))
                {
                byte[] buffer = new byte[1024];

                // Copies in 1024-byte chunks until Read returns 0, which marks the end of the
                // response stream.
                int size = stream.Read(buffer, 0, Utils.ToIntEx(buffer.Length));
                while (size > 0)
                {
                    stream2.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, Utils.ToIntEx(buffer.Length));
                }
                stream2.Close();
                stream.Close();
                }
            }
            catch (Exception)
            {
                bResult = false;
            }


            return bResult;
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        void DownPosData()
        {
            // Runs a full GetData pass for the SysParam soft id and branch with the zip archive
            // type. Exceptions are only logged.
            try
            {
                string zipType = "zip";

                BizResult result = GetData(SysParam.softId, SysParam.BranchNo, zipType);

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(),ex);
            }

        }
        /// <summary>
        /// 获取下载数据
        /// </summary>
        /// <returns></returns>
        BizResult GetLoadDownData(int softid, string branch_no, string zipType)
        {
            // The table list comes from the passed softid and branch_no, while the key is built
            // from SysParam's soft id, operator and branch. This method has no catch, so any
            // failure here, such as Substring throwing on a key shorter than 8 characters,
            // surfaces in GetData's catch.
            List<DownTabParam> listParam = GetDownTab(softid, branch_no);
            RequestParam pamram = new RequestParam();
            string Key = HashEncode.GetKey(Utils.ToStringEx(SysParam.softId), SysParam.operId, SysParam.BranchNo);
            string json = JsonHelp.ToString(listParam);
            // The serialized table list is transformed by IOEDString.Request with the first 8
            // characters of the key. The MD5 of that transformed text travels with it in Md5.
            string tabaaeantext = IOEDString.Request(json, Key.Substring(0, 8));
            string sJsonMd5 = HashEncode.GetMD5(tabaaeantext);
            Log.WriteDebug("下载数据");
            DoSendMsg("正在下载数据");
            pamram.bizType = BizType.下载数据;
            pamram.Json = tabaaeantext;
            pamram.key = Key;
            pamram.Md5 = sJsonMd5;
            // IsDownLoad uses the same query model, and only bizType tells the two requests apart.
            return AliSrvProxy.WebRequest(pubQueryModel.下载数据, pamram);
        }

        /// <summary>
        /// Sends the same table list request as GetLoadDownData but with bizType 下载数据判断 and returns
        /// the server's result directly. If an exception occurs before the call returns, the result
        /// has bResult false and no errMsg.
        /// </summary>
        public BizResult IsDownLoad(int softid, string branch_no)
        {

            BizResult result = new BizResult();
            RequestParam pamram = new RequestParam();
            string sZipPath = string.Empty;
            result.bResult = false;
            try
            {
                // GetDownTab swallows its own errors and returns an empty list, so an empty list
                // is serialized and sent in that case.
                List<DownTabParam> listParam = GetDownTab(softid, branch_no);
                string Key = HashEncode.GetKey(Utils.ToStringEx(SysParam.softId), SysParam.operId, SysParam.BranchNo);
                string json = JsonHelp.ToString(listParam);
                string tabaaeantext = IOEDString.Request(json, Key.Substring(0, 8));
                string sJsonMd5 = HashEncode.GetMD5(tabaaeantext);

                pamram.bizType = BizType.下载数据判断;
                pamram.Json = tabaaeantext;
                pamram.key = Key;
                pamram.Md5 = sJsonMd5;
                return AliSrvProxy.WebRequest(pubQueryModel.下载数据, pamram);
            }
            catch (Exception e) { Log.WriteDebug(typeof(BizDownData), e); }
            return result;
        }

        /// <summary>
        /// Starts pessimistic with bResult false and errMsg 下载数据失败. That default is what callers
        /// see if any step throws into the catch below.
        /// </summary>
        public BizResult GetData(int softid, string branch_no, string zipType)
        {
            BizResult result = new BizResult();
            RequestParam pamram = new RequestParam();

            result.bResult = false;
            result.errMsg = "下载数据失败";
            string sZipPath = string.Empty;
            string sDownPath = string.Empty;
            string sErrmsg = string.Empty;
            try 
            {
                string sAppPath = Application.StartupPath;

                Log.WriteDebug("获取下载数据列表");
                DoSendMsg("获取下载数据列表");

                // The return value is not checked, so a failure here is only logged and the
                // download continues.
                DwTabcompare(softid);
                Log.WriteDebug("下载数据");
                DoSendMsg("正在下载数据");
                BizResult Result = GetLoadDownData( softid,  branch_no,  zipType);
                if (Result.bResult)
                {
                    // oResult is converted to a string and parsed as DownDataReult. The reply's
                    // errMsg is kept in sErrmsg because AddTaBData later uses it as a subfolder
                    // name.
                    DownDataReult DwData = JsonHelp.ToObject<DownDataReult>(Utils.ToStringEx(Result.oResult));
                    sErrmsg = DwData.errMsg;
                    if (DwData.boolReturn == true)
                    {
                        // A null bData with boolReturn true means the server has nothing new. This
                        // counts as success (bResult true), although the message is sent with the
                        // false flag.
                        if (DwData.bData != null)
                        {
                            string str = HashEncode.GetMD5(DwData.bData);
                            // The payload bytes must hash to the sMd5 value from the reply. On a
                            // mismatch nothing is written, and the run ends with 文件不完整或错误.
                            if (str == DwData.sMd5)
                            {
                                sDownPath = Path.Combine(sAppPath, "downLoad");
                                try
                                {
                                    // The downLoad folder is wiped and recreated so that files
                                    // from an earlier import cannot be picked up by AddTaBData.
                                    // Errors here are ignored, and the run continues.
                                    if (Directory.Exists(sDownPath))
                                    {
                                        Directory.Delete(sDownPath, true);
                                    }
                                    Directory.CreateDirectory(sDownPath);

                                }
                                catch
                                {

                                }
                                sZipPath = Path.Combine(sAppPath, "downdata.data");

                                Log.WriteDebug("下载完成......");
                                DoSendMsg("数据下载完成");
                                // Overwrites downdata.data on each run, then extracts it into the
                                // downLoad folder.
                                File.WriteAllBytes(sZipPath, DwData.bData);

                                DoSendMsg("解析数据文件");
                                //解压数据文件
                                Log.WriteDebug("解压文件......");
                                Zip.UnZip(sZipPath, sDownPath, sAppPath, zipType, "ZIP_PASSWORD_PLACEHOLDER");
                                //添加到数据库
                                Log.WriteDebug("增加到本地库......");
                                DoSendMsg("正在导入数据信息...请耐心等候");
                                // AddTaBData returns true only after reading a non-empty manifest
                                // without an exception. Otherwise the run reports 添加下载数据出错.
                                bool isT = AddTaBData(sDownPath, sErrmsg, softid);

                                if (isT)
                                {
                                    DoSendMsg("数据下载成功");
                                    result.bResult = true;
                                    result.errMsg = "下载成功";

                                }
                                else
                                {
                                    result.bResult = false;
                                    result.errMsg = "添加下载数据出错";
                                    DoSendMsg("数据下载出错", false);
                                }
                                Log.WriteDebug("下载完成......");

                            }
                            else
                            {
                                result.bResult = false;
                                result.errMsg = "文件不完整或错误";
                                DoSendMsg("文件不完整或错误", false);
                                Log.WriteDebug("文件不完整或错误");
                            }
                        }
                        else
                        {
                            result.bResult = true;
                            result.errMsg = "无更新数据";
                            DoSendMsg("无更新数据", false);
                            Log.WriteDebug("无更新数据");
                        }


                    }
                    else
                    {
                        // The server rejected the request. Its errMsg replaces the default, and no
                        // SendMsg is raised on this path.
                        result.errMsg = DwData.errMsg;
                        Log.WriteDebug(DwData.errMsg);
                    }


                }
                else
                {
                    result.errMsg = Result.errMsg;
                    Log.WriteDebug(Result.errMsg);
                }
            }
            catch (Exception e) { Log.WriteDebug(typeof(BizDownData), e); }

            return result;
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="probar">当前需要设置的进度条</param>
        /// <param name="value">当前次数</param>
        void SetProgressBarValue(ProgressBar probar, int value)
        {
            // When called from a non-UI thread, the value is set through Invoke, which waits until
            // the UI thread has applied it. A value outside the bar's Minimum to Maximum range
            // makes ProgressBar throw, and that is caught and logged.
            try 
            {
                if (probar.InvokeRequired)
                    probar.Invoke(new ThreadStart(delegate
                    {
                        probar.Value = value;
                    }));
                else
                    probar.Value = value;
            } catch(Exception e) { Log.WriteLog(typeof(BizDownData), e); }
        }
        /// <summary>
        /// 比较数据
        /// </summary>
        /// <returns></returns>
        bool DwTabcompare(int softid)
        {
            // Returns true only if InSerTabCmtrans completes without throwing.
            DalGetDownTab dalDG = new DalGetDownTab();
            bool bReturn = false;
            string sErr = string.Empty;
            try
            {

                dalDG.InSerTabCmtrans(softid.ToString());
                bReturn = true;
            }
            catch (Exception e) { Log.WriteLog(typeof(BizDownData), e); }
            return bReturn;
        }
        /// <summary>
        /// 获取下载信息
        /// </summary>
        /// <returns></returns>
        List<DownTabParam> GetDownTab(int softId, string branch_no)
        {

            // Default download entries are appended for the soft id and branch before the list is
            // read. An empty list raises an exception that is caught right below, so callers
            // cannot tell it apart from a data access failure; both give an empty list.
            List<DownTabParam> list = new List<DownTabParam>();

            try
            {
                DalGetDownTab dalDG = new DalGetDownTab();

                dalDG.AppendDefaultDownList(softId, branch_no);

                DataTable dt = dalDG.GetDownList(softId.ToString(), true);

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    list = GetDtDowTab(dt, softId, branch_no);
                }
                else
                {
                    throw new Exception("错误:传输表没有任何记录");
                }
            }
            catch (Exception e) { Log.WriteDebug(typeof(BizDownData), e); }

            return list;
        }

        /// <summary>
        /// Turns each transfer table row into one DownTabParam, sharing a single menu code fetched
        /// once for all rows. For example, a row with table_id bi_item, down_flag 12, IsBranch 1
        /// and softid 0 gives sTablename bi_item, iLocalChange 12, iIsBranch 1 and sWhere "0". Rows
        /// whose softid column is not "0" leave sWhere at its default.
        /// </summary>
        List<DownTabParam> GetDtDowTab(DataTable dt, int softid, string branch_no)
        {
            List<DownTabParam> listReturn = new List<DownTabParam>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DownTabParam dwPamam;
                DalGetDownTab dalDwTab = new DalGetDownTab();
                string menuCode = dalDwTab.GetMenuCode(softid.ToString(), branch_no);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dwPamam = new DownTabParam();
                    dwPamam.sTablename = Utils.ToStringEx(dt.Rows[i]["table_id"]);
                    dwPamam.iLocalChange = Utils.ToIntEx(Utils.ToStringEx(dt.Rows[i]["down_flag"]));
                    dwPamam.iIsBranch = Utils.ToIntEx(Utils.ToStringEx(dt.Rows[i]["IsBranch"]));
                    if (Utils.ToStringEx(dt.Rows[i]["softid"]) == "0")
                    {
                        dwPamam.sWhere = "0";
                    }
                    dwPamam.sOldMenu = menuCode;
                    listReturn.Add(dwPamam);
                }
            }

            return listReturn;
        }
        /// <summary>
        /// 添加数据到本地库
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        bool AddTaBData(String strPath, String fileKey, int softid)
        {
            // Returns false when data.txt is missing from both strPath and strPath\fileKey, or
            // when it is empty. It returns true only after every step below finishes without an
            // exception, even if some table files were absent.
            DalDwTabData dalDTD = new DalDwTabData();

            string sTabInfo = string.Empty;

            bool bReturn = false;
            try
            {
                List<string> sqlTileList = new List<string>();
                string sFileName = string.Empty;
                string sTablename = string.Empty;
                string sPath = Path.Combine(strPath, "data.txt");
                if (!File.Exists(sPath)) {
                    // Falls back to a subfolder named by fileKey, in case the archive was
                    // extracted with an extra directory level.
                    sPath = Path.Combine(strPath, fileKey, "data.txt");
                }

                if (!File.Exists(sPath))
                {
                    return bReturn;
                }

                string strDataTxt = FileOP.ReadTxt(sPath);

                if (!string.IsNullOrEmpty(strDataTxt))
                {
                    List<DwTabDataInfo> listDwTabinfo = JsonHelp.ToObject<List<DwTabDataInfo>>(strDataTxt);
                    //总部更新
                    DwTabDataInfo dwTab = listDwTabinfo.Find(param => param.sTablename.Equals("sys_updata"));
                    if (dwTab != null)
                        UpdateDBscript(strPath, dwTab);


                    // Entries whose name contains _bak are applied through DelTabInfo. The import
                    // loop below skips them.
                    List<DwTabDataInfo> listDwTabinfoDel = listDwTabinfo.FindAll(param => param.sTablename.Contains("_bak"));

                    if (listDwTabinfoDel != null && listDwTabinfoDel.Count > 0)
                    {
                        DelTabInfo(strPath, listDwTabinfoDel, softid);
                    }


                    foreach (DwTabDataInfo dw in listDwTabinfo)
                    {
                        // Entries with a record count of zero are skipped entirely, including the
                        // bi_pic image copy.
                        if (dw.iRecordCount > 0 && !dw.sTablename.Contains("_bak"))
                        {
                            // The file name depends on softid. For example, table bi_item with
                            // iTabIndex 2 reads bi_item0-2.txt when softid is 0 and bi_item-2.txt
                            // otherwise.
                            if (dw.softid == 0)
                            {
                                sFileName = string.Format("{0}0-{1}.txt", dw.sTablename, dw.iTabIndex);
                            }
                            else
                            {
                                sFileName = string.Format("{0}-{1}.txt", dw.sTablename, dw.iTabIndex);
                            }
                            sTablename = Path.Combine(strPath, sFileName);
                            // Same fallback as data.txt: the file is looked for again inside the
                            // fileKey subfolder. If it is still missing, that table is silently
                            // skipped.
                            if (!File.Exists(sTablename))
                                sTablename = Path.Combine(strPath, fileKey,sFileName);

                            if (File.Exists(sTablename))
                            {
                                string TableName = dw.sTablename;

                                string sDataText = FileOP.ReadTxt(sTablename);



                                // TransCommon builds the insert statements from the file text and
                                // the entry's iMaxChange. An empty list means nothing is executed
                                // for that table.
                                sqlTileList = TransCommon.TOInsertSql(dw.softid, TableName, sDataText, dw.iMaxChange);
                                if (sqlTileList.Count > 0)
                                    dalDTD.AddData(sqlTileList);
                            }
                            // Images are copied for a bi_pic entry with records even when its data
                            // file was not found.
                            if (dw.sTablename == "bi_pic")
                            {
                                CopyImages(Path.Combine(strPath, "Images"), Utils.ToStringEx(softid));
                            }


                        }
                    }

                    // If bi_item or bi_distprc is in the manifest, prices are first updated for
                    // the SysParam soft id and branch. The parameterless UpdateBranchPrc runs
                    // whenever any of the three tables appears, even with zero records or when
                    // only bi_distsize is listed.
                    List<DwTabDataInfo> prcTabs = listDwTabinfo.FindAll(param => param.sTablename.Equals("bi_item") || param.sTablename.Equals("bi_distprc") || param.sTablename.Equals("bi_distsize"));

                    if (prcTabs != null && prcTabs.Count > 0)
                    {
                        //初始化
                        if (prcTabs.Exists(x => x.sTablename.Equals("bi_item")) || prcTabs.Exists(x => x.sTablename.Equals("bi_distprc")))
                            new DalItemInfo().UpdateBranchPrc(SysParam.softId, SysParam.BranchNo);

                        //初始化服务器价格策略
                        new DalItemInfo().UpdateBranchPrc();
                    }
                    bReturn = true;
                }
            }
            catch (Exception e) { Log.WriteDebug(typeof(BizDownData), e); }

            return bReturn;
        }
        /// <summary>
        /// 图片增加到本地
        /// </summary>
        /// <param name="dwPathImg"></param>
        /// <param name="softid"></param>
        void CopyImages(string dwPathImg, string softid)
        {
            // Copies only the top-level files of the downloaded Images folder into
            // file\Images\<softid>\OtherPic_small, overwriting files with the same name. If the
            // source folder does not exist, GetFiles throws, and that is only logged.
            try
            {
                string sAppPath = Application.StartupPath;
                string sPicName = string.Empty;
                string sLoadPath = string.Empty;
                string sTempPath = string.Empty;
                string[] arrPath = Directory.GetFiles(dwPathImg);
                sTempPath = Path.Combine(sAppPath, "file", "Images", softid, "OtherPic_small");

                if (!Directory.Exists(sTempPath))
                {
                    Directory.CreateDirectory(sTempPath);
                }
                for (int i = 0; i < arrPath.Length; i++)
                {
                    sPicName = Path.GetFileName(arrPath[i]);
                    sLoadPath = Path.Combine(sTempPath, sPicName);

                    File.Copy(arrPath[i], sLoadPath,true);
                }

            }
            catch (Exception e) { Log.WriteLog(typeof(BizDownData), e); }

        }

        /// <summary>
        /// Runs each up_sql statement from the sys_updata file. This file is always looked for
        /// under the "0-" name form in strPath only, with no fileKey fallback.
        /// </summary>
        void UpdateDBscript(string strPath, DwTabDataInfo dwTab)
        {
            string sTablename = string.Empty;
            string json = string.Empty;

            string dbScriptPath = Path.Combine(strPath, string.Format("{0}0-{1}.txt", dwTab.sTablename, dwTab.iTabIndex));

            if (File.Exists(dbScriptPath))
            {
                    string sDataTxtinfo = FileOP.ReadTxt(dbScriptPath);
                    var objectlist = JsonHelp.ToObject<List<Dictionary<string, string>>>(sDataTxtinfo);

                    foreach (var item in objectlist)
                    {
                        // Each statement has its own try, so a failing script or a record without
                        // an up_sql key is logged and the next one still runs.
                        try
                        {
                            sTablename = item["up_sql"];
                            TransCommon.UpdateDB(sTablename);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizDownData), "数据库脚本更新失败，失败原因：" + Utils.ToStringEx(ex));
                        }
                    }
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="listdwTab"></param>
        /// <returns></returns>
        bool DelTabInfo(string strPath, List<DwTabDataInfo> listdwTab,int softid)
        {
            // For each _bak entry, replays its file's records into both the live table (the name
            // without _bak) and the _bak table, then advances cm_trans. It returns true if at
            // least one table file existed, and false if none did or an exception stopped the
            // loop.
            bool bReturn = false;

            try
            {
                int iCount = 0;
                string sFileName = string.Empty;
                string sTablename = string.Empty;
                string sPath = string.Empty;
                List<string> sqlTileList = new List<string>();
                List<bi_picParam> listPic = new List<bi_picParam>();
                foreach (DwTabDataInfo dw in listdwTab)
                {
                    sTablename = dw.sTablename.Replace("_bak", "");
                    // Only keys that exist as columns of the _bak table are used. Any other fields
                    // in a record are ignored.
                    Dictionary<string, string> modelCom = TransCommon.GetDBTabCol(dw.sTablename);

                    if (dw.softid == 0)
                    {
                        sFileName = string.Format("{0}0-{1}.txt", dw.sTablename, dw.iTabIndex);
                    }
                    else
                    {
                        sFileName = string.Format("{0}-{1}.txt", dw.sTablename, dw.iTabIndex);
                    }
                    sPath = Path.Combine(strPath, sFileName);

                    if (File.Exists(sPath))
                    {
                        string sDataTxtinfo = FileOP.ReadTxt(sPath);
                        var objectlist = JsonHelp.ToObject<List<Dictionary<string, string>>>(sDataTxtinfo);
                        bool bHaveInSert = false;
                        foreach (var item in objectlist)//对象数量
                        {
                            // Each record builds its own WHERE clause, column list and value list
                            // from the columns it shares with the table.
                            iCount = 0;
                            StringBuilder whereSB = new StringBuilder();
                            StringBuilder colSB = new StringBuilder();
                            StringBuilder valSB = new StringBuilder();
                            foreach (var tds in item.Keys)
                            {
                                if (modelCom.ContainsKey(tds))
                                {
                                    // Single quotes are doubled so that values stay inside their
                                    // quoted SQL literals. For example, O'K becomes 'O''K'.
                                    string sVal = Utils.ToStringEx(item[tds]).Replace("'", "''");
                                    // iCount tracks accepted columns for the comma-separated
                                    // lists. The WHERE clause checks its own length instead,
                                    // because last_date and last_change are left out of it and may
                                    // come first. For example, for keys last_date, item_id and
                                    // name the result is " item_id='A1' and name='B'".
                                    if (iCount > 0)
                                    {
                                        if (tds != "last_date" && tds != "last_change") whereSB.AppendFormat(whereSB.Length > 0 ? " and {0}='{1}'" : " {0}='{1}'", tds, sVal);
                                        colSB.Append("," + tds);
                                        valSB.Append(",'" + sVal + "'");
                                    }
                                    else
                                    {
                                        if (tds != "last_date" && tds != "last_change") whereSB.AppendFormat(" {0}='{1}'", tds, sVal);
                                        colSB.Append(tds);
                                        valSB.Append("'" + sVal + "'");
                                    }
                                    iCount++;
                                }
                            }
                            StringBuilder sb = new StringBuilder();
                            // A record is used only when it produced at least one WHERE condition
                            // and at least one value. Otherwise it adds no statements.
                            if (whereSB.Length > 0 && colSB.Length > 0 && valSB.Length > 0 && !string.IsNullOrEmpty(Utils.ToStringEx(valSB)) && Utils.ToStringEx(valSB).Trim() != "")
                            {
                                // Matching rows are deleted from the live table and from the _bak
                                // table, then the record is inserted into the _bak table. All
                                // three statements go into the same batch, in that order.
                                sb.AppendFormat("delete from {0} where {1}", sTablename, whereSB);
                                sqlTileList.Add(Utils.ToStringEx(sb));

                                sb = new StringBuilder();
                                sb.AppendFormat("delete from {0} where {1}", dw.sTablename, whereSB);
                                sqlTileList.Add(Utils.ToStringEx(sb));

                                sb = new StringBuilder();
                                sb.AppendFormat("insert into {0} ({1}) values ({2})", dw.sTablename, colSB, valSB);
                                sqlTileList.Add(Utils.ToStringEx(sb));
                                // For bi_pic_bak, the current picture rows for item_id are read
                                // now, while the old rows still exist, because the statements only
                                // run after this file's loop.
                                if (dw.sTablename == "bi_pic_bak")
                                {
                                    string itemId = item["item_id"];
                                    GetItemPicPath(ref listPic, dw.softid, itemId);
                                }
                                bHaveInSert = true;
                            }
                        }
                        // The cm_trans down_flag for this _bak table moves to iMaxChange only if
                        // at least one record produced statements.
                        if (bHaveInSert)
                            sqlTileList.Add(string.Format("update cm_trans set down_flag={0} where softid={1} and table_id='{2}'", dw.iMaxChange, dw.softid, dw.sTablename));
                        DalDwTabData dalDT = new DalDwTabData();
                        // Each table file is executed as its own batch. The statement and picture
                        // lists are then cleared so that nothing is repeated for the next table.
                        dalDT.AddData(sqlTileList);
                        DelItemPic(listPic, softid);
                        sqlTileList.Clear();
                        listPic.Clear();
                        bReturn = true;
                    }

                }
            }
            catch (Exception e) { Log.WriteLog(typeof(BizDownData), e); }
            return bReturn;
        }
        /// <summary>
        /// 取图片路径
        /// </summary>
        /// <returns></returns>
        void GetItemPicPath(ref List<bi_picParam> listPic, int? softid, string itemid)
        {
            // Appends the item's existing picture rows to listPic. A null list from GetItemPic
            // leaves listPic unchanged, and ref lets a null listPic be replaced by a new list.
            try
            {
                List<bi_picParam> listP = new DalItemInfo().GetItemPic(softid, itemid);
                if (listP == null)
                    return;

                if (listPic == null)
                    listPic = new List<bi_picParam>();
                foreach (var item in listP)
                {
                    listPic.Add(item);
                }
            }
            catch (Exception e) { Log.WriteLog(typeof(BizDownData), e); }

        }
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="listPic"></param>
        void DelItemPic(List<bi_picParam> listPic, int softid)
        {
            // For each picture row, the file name from pic_path is removed from both
            // OtherPic_small and OtherPic_big under the given softid. The item's own soft id is
            // not used. A failure on one file is logged, and the loop moves on to the next.
            try
            {
                if (listPic == null)
                {
                    return;
                }
                string sAppPath = Application.StartupPath;
                string sPicName = string.Empty;
                string sLoadPath = string.Empty;
                string sBigPath = string.Empty;
                string sCon = string.Empty;

                foreach (var item in listPic)
                {
                    sCon = Path.GetFileName(item.pic_path);
                    sLoadPath = Path.Combine(sAppPath, "file", "Images", Utils.ToStringEx(softid), "OtherPic_small",sCon);
                    sBigPath = Path.Combine(sAppPath, "file", "Images", Utils.ToStringEx(softid), "OtherPic_big", sCon);
                    try
                    {
                        if (File.Exists(sLoadPath))
                        {
                            File.Delete(sLoadPath);
                        }
                        if(File.Exists(sBigPath))
                        {
                            File.Delete(sBigPath);
                        }

                    }
                    catch (Exception e) { Log.WriteLog(typeof(BizDownData), e); }
                }

            }
            catch (Exception e) { Log.WriteLog(typeof(BizDownData), e); }

        }
    }
}
