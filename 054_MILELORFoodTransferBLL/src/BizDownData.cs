/*
 * Downloads table data from a remote service and loads it into the local database. GetData builds
 * the table list from the local transfer table, encrypts its JSON with the first eight characters
 * of the app key and sends it through AliSrvProxy. The returned bytes are checked against the
 * returned MD5, written to downdata.data and unzipped into a fresh downLoad folder, which
 * AddTaBData then imports. AddTaBData runs schema scripts first, then deletions from _bak tables,
 * then inserts, image copying and price updates. Progress goes out through the SendMsg and
 * DownShowMsg events, and most failures are logged and reported through the returned BizResult
 * rather than thrown.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System.Windows.Forms;
using MILELOR.Food.Transfer.DAL;
using System.Security.Cryptography;
using System.IO;
using MILELOR.Food.Model.SrvModel;
using System;
using System.Text;
using MILELOR.Food.Transfer.Instal;
using System.Data;

namespace MILELOR.Food.Transfer.BLL
{
    public class BizDownData
    {
        /// <summary>
        /// Carries plain progress text; raised by the progress-bar GetData and by AddTaBData during
        /// deletions.
        /// </summary>
        public event Action<string> SendMsg;

        /// <summary>
        /// 进度与信心消息传递
        /// </summary>
        /// <param name="msg"></param>
        private void DoSendMsg(string msg)
        {
            // With no subscriber the message is simply dropped.
            if (SendMsg != null) SendMsg(msg);
        }

        /// <summary>
        /// Carries message text plus a flag (true for information, false for an error); raised by
        /// the GetData overload without a progress bar.
        /// </summary>
        public event Action<string,bool> DownShowMsg;

        /// <summary>
        /// 进度与信心消息传递
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isTrue">返回消息状态，true为信息提示，false为错误提示</param>
        private void DoShowMsg(string strMsg,bool isTrue)
        {
            if (DownShowMsg != null) { DownShowMsg(strMsg, isTrue); }
        }

        /// <summary>
        /// Used by GetNoDownImage to read the picture rows for the current soft id.
        /// </summary>
        private readonly DalItemInfo ItemInfo = new DalItemInfo();

        /// <summary>
        /// The result starts as a failure with a generic message, so any exception caught below
        /// returns that failure. The bar is set to fixed steps 2 and 5 to 10; a value above the
        /// bar's Maximum makes SetProgressBarValue log an exception instead of moving the bar.
        /// </summary>
        public BizResult GetData(ProgressBar prgdown,string srvAddr, string appKey, string softid, string branch_no,string zipType)
        {
            BizResult br = new BizResult();
            RequestParam reParam = new RequestParam();
            br.bResult = false;
            br.errMsg = "下载数据失败";
            string strPathfile = string.Empty;
            string dePath = string.Empty;
            string downmsg = string.Empty;
            try
            {
                string appPath = Application.StartupPath;
                Log.WriteDebug("获取下载数据列表");
                DoSendMsg("获取下载数据列表");
                List<DownTabParam> tabParams = GetDownTab(softid, branch_no);
                string dataStr = JsonHelp.ToString(tabParams);
                // Substring(0, 8) throws for an app key shorter than eight characters, which lands
                // in the outer catch and returns the default failure.
                string postJson = IOEDString.Request(dataStr, appKey.Substring(0, 8));
                // The MD5 of the encrypted payload travels with it in the request.
                string md5 = HashEncode.GetMD5(postJson);

                SetProgressBarValue(prgdown, 2);
                Log.WriteDebug("下载数据");
                DoSendMsg("正在下载数据");
                reParam.bizType = BizType.downData;
                reParam.Json = postJson;
                reParam.key = appKey;
                reParam.Md5 = md5;
                BizResult result = AliSrvProxy.WebRequest(pubQueryModel.GetBusinessData, reParam); //客户端提交数据下载请求
                SetProgressBarValue(prgdown, 5);
                if (result.bResult)
                {
                    // The reply is checked at two levels: result.bResult is the transport outcome,
                    // dataReult.boolReturn the service's outcome, and bData the zipped payload.
                    DownDataReult dataReult = JsonHelp.ToObject<DownDataReult>(result.oResult.ToStringEx());
                    downmsg = dataReult.errMsg;
                    if (dataReult.boolReturn)
                    {
                        if (dataReult.bData != null)
                        {
                            // The payload is used only when its MD5 equals the sMd5 sent with it;
                            // otherwise the result stays failed with the incomplete-file message.
                            string s_md5 = HashEncode.GetMD5(dataReult.bData);
                            if (s_md5 == dataReult.sMd5)
                            {
                                dePath = Path.Combine(appPath, "downLoad");

                                // Clearing the folder keeps files from an earlier download from
                                // being imported again; errors here are swallowed, so a folder
                                // that cannot be deleted leaves its old files in place.
                                try
                                {
                                    if (Directory.Exists(dePath))
                                    {
                                        Directory.Delete(dePath, true);
                                    }
                                    Directory.CreateDirectory(dePath);
                                }
                                catch { }


                                // The zip is written next to the executable and overwritten on
                                // each download.
                                strPathfile = Path.Combine(appPath, "downdata.data");
                                SetProgressBarValue(prgdown, 6);
                                DoSendMsg("数据下载完成");
                                Log.WriteDebug("下载完成......");

                                File.WriteAllBytes(strPathfile, dataReult.bData); // 下载数据文件
                                SetProgressBarValue(prgdown, 7);

                                DoSendMsg("解析数据文件");
                                Log.WriteDebug("解压文件......");
                                // Unpacks the archive into downLoad; zipType and the archive
                                // password are passed through to the zip utility.
                                Utility.Zip.UnZip(strPathfile, dePath, appPath, zipType, "<zip-password>");
                                SetProgressBarValue(prgdown, 8);

                                Log.WriteDebug("增加到本地库......");
                                DoSendMsg("导入数据信息");

                                // downmsg (the service's errMsg) is passed as the name of a
                                // subfolder that AddTaBData falls back to when files are not at
                                // the top of downLoad.
                                bool bln = AddTaBData(dePath, downmsg, softid);
                                SetProgressBarValue(prgdown, 9);
                                if (bln)
                                {
                                    DoSendMsg("数据下载成功");
                                    br.bResult = true;
                                    br.errMsg = "下载成功";
                                }
                                else
                                {
                                    DoSendMsg("数据下载出错!");
                                    br.bResult = false;
                                    br.errMsg = "添加下载数据出错";
                                }
                                Log.WriteDebug("下载完成......");
                                SetProgressBarValue(prgdown, 10);
                            }
                            else
                            {
                                br.errMsg = "文件不完整或错误";
                            }
                        }
                        else
                        {
                            // No payload counts as success, since there is nothing to import.
                            br.bResult = true;
                            br.errMsg = "无数数据";
                        }
                    }
                    else
                    {
                        br.errMsg = dataReult.errMsg;
                    }
                }
                else
                {
                    br.errMsg = result.errMsg;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the default failure result is returned.
                Log.WriteDebug(typeof(BizDownData), ex);
            }
            return br;
        }

        /// <summary>
        /// Same flow as the progress-bar overload, but it reports through DownShowMsg, first
        /// refreshes the transfer table with DwTabcompare(softid), and sends BizType.downDataNew.
        /// </summary>
        public BizResult GetData(string appKey, string softid, string branch_no, string zipType)
        {
            BizResult br = new BizResult();
            RequestParam reParam = new RequestParam();
            br.bResult = false;
            br.errMsg = "下载数据失败";
            string strPathfile = string.Empty;
            string dePath = string.Empty;
            string downmsg = string.Empty;
            try
            {
                string appPath = Application.StartupPath;
                Log.WriteDebug("获取下载数据列表");
                DoShowMsg("获取下载数据列表",true);
                // The download continues whether or not this refresh succeeds; its failures are
                // only logged inside it.
                DwTabcompare(softid);
                List<DownTabParam> tabParams = GetDownTab(softid, branch_no);
                string dataStr = JsonHelp.ToString(tabParams);
                string postJson = IOEDString.Request(dataStr, appKey.Substring(0, 8));
                string md5 = HashEncode.GetMD5(postJson);
                Log.WriteDebug("下载数据");
                DoShowMsg("正在下载数据",true);
                reParam.bizType = BizType.downDataNew;
                reParam.Json = postJson;
                reParam.key = appKey;
                reParam.Md5 = md5;
                BizResult result = AliSrvProxy.WebRequest(pubQueryModel.GetBusinessData, reParam); //客户端提交数据下载请求

                if (result.bResult)
                {
                    DownDataReult dataReult = JsonHelp.ToObject<DownDataReult>(result.oResult.ToStringEx());
                    downmsg = dataReult.errMsg;
                    if (dataReult.boolReturn)
                    {
                        if (dataReult.bData != null)
                        {
                            string s_md5 = HashEncode.GetMD5(dataReult.bData);
                            if (s_md5 == dataReult.sMd5)
                            {
                                dePath = Path.Combine(appPath, "downLoad");

                                try
                                {
                                    if (Directory.Exists(dePath))
                                    {
                                        Directory.Delete(dePath, true);
                                    }
                                    Directory.CreateDirectory(dePath);
                                }
                                catch { }


                                strPathfile = Path.Combine(appPath, "downdata.data");
                                DoShowMsg("数据下载完成", true);
                                Log.WriteDebug("下载完成......");

                                File.WriteAllBytes(strPathfile, dataReult.bData); // 下载数据文件

                                DoShowMsg("解析数据文件",true);
                                Log.WriteDebug("解压文件......");
                                Utility.Zip.UnZip(strPathfile, dePath, appPath, zipType, "<zip-password>");
                                Log.WriteDebug("增加到本地库......");
                                DoShowMsg("正在导入数据信息...请耐心等候",true);

                                bool bln = AddTaBData(dePath, downmsg, softid);
                                if (bln)
                                {
                                    DoShowMsg("数据下载成功",true);
                                    br.bResult = true;
                                    br.errMsg = "下载成功";

                                }
                                else
                                {
                                    DoShowMsg("数据下载出错",false);
                                    br.bResult = false;
                                    br.errMsg = "添加下载数据出错";
                                }
                                Log.WriteDebug("下载完成......");
                            }
                            else
                            {
                                DoShowMsg("文件不完整或错误", false);
                                br.bResult = false;
                                br.errMsg = "文件不完整或错误";
                                Log.WriteDebug("文件不完整或错误");
                            }
                        }
                        else
                        {
                            DoShowMsg("无更新数据", false);
                            br.bResult = true;
                            br.errMsg = "无更新数据";
                            Log.WriteDebug("无更新数据");
                        }
                    }
                    else
                    {
                        br.errMsg = dataReult.errMsg;
                        Log.WriteDebug(dataReult.errMsg);
                    }
                }
                else
                {
                    br.errMsg = result.errMsg;
                    Log.WriteDebug(result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizDownData), ex);
            }
            return br;
        }


        /// <summary>
        /// 商品图片下载
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="softid"></param>
        public void DownImage(string appKey, string softid, string branch_no)
        {
            try
            {
                // Exceptions from the lookup are logged here; GetNoDownImage also creates missing
                // picture folders as it runs.
                List<bi_picParam> listItemPic = GetNoDownImage();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取需要下载的图片
        /// </summary>
        private List<bi_picParam> GetNoDownImage()
        {
            // Returns the pictures whose local file is missing, creating each missing parent
            // folder along the way. The first character of pic_path is dropped so Path.Combine
            // treats the rest as relative: "/img/a.jpg" becomes StartupPath joined with
            // "img/a.jpg". An empty pic_path makes Substring throw, and the list collected so far
            // is returned.
            List<bi_picParam> listItemPic = new List<bi_picParam>();
            try
            {
                List<bi_picParam> list = ItemInfo.GetPic(SysParam.softId);
                if (list != null && list.Count > 0)
                {
                    string appPath = Application.StartupPath;
                    foreach (bi_picParam item in list)
                    {
                        string picPath = item.pic_path.Substring(1);
                        string pathSTrand = Path.Combine(appPath, picPath);
                        if (File.Exists(pathSTrand))
                        {
                            continue;
                        }
                        string dir = Path.GetDirectoryName(pathSTrand);
                        if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                        listItemPic.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return listItemPic;
        }

        /// <summary>
        /// Off the UI thread it uses a blocking Invoke, so the caller waits until the bar has
        /// changed; errors such as a value outside Minimum to Maximum are logged, not thrown.
        /// </summary>
        private void SetProgressBarValue(ProgressBar probar, int value)
        {
            try
            {
                if (probar.InvokeRequired)
                    probar.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        probar.Value = value;
                    }));
                else
                    probar.Value = value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }

        }

        /// <summary>
        /// 获取下载表的数据
        /// </summary>
        private List<DownTabParam> GetDownTab(string softId, string branch_no)
        {
            // Reads the transfer-table rows for softId with the second argument false and maps
            // them. An empty table throws inside the try, so it is logged and an empty list is
            // returned, and the request then names no tables.
            List<DownTabParam> tabs = new List<DownTabParam>();
            try
            {
                DalGetDownTab dalPost = new DalGetDownTab();
                DataTable dt = dalPost.GetDownList(softId, false);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    tabs = GetDtDowTab(dt, softId, branch_no);
                }
                else
                {
                    throw new Exception("错误:传输表没有任何记录");
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizDownData), ex);
            }
            return tabs;
        }

        /// <summary>
        /// 下载表对比
        /// </summary>
        /// <returns></returns>
        private bool DwTabcompare(string softid, string branchNo)
        {
            // Compares the rows for softid with the standard rows stored under "-1"; each standard
            // table_id missing for softid is inserted with -1. Example: standard A, B, C against
            // record A inserts B and C. When softid has no rows at all, a default list is created
            // instead. Returns true when anything was added. Both lookups run before the try, so
            // their exceptions reach the caller.
            DalGetDownTab dalPost = new DalGetDownTab();
            DataTable dtrecord = dalPost.GetDownList(softid, true);
            DataTable dtstand = dalPost.GetDownList("-1", true);
            bool state = false;
            string tabid = string.Empty;
            try
            {
                bool blnExit = false;
                if (dtrecord.Rows.Count > 0)
                {
                    for (int i = 0; i < dtstand.Rows.Count; i++)
                    {
                        blnExit = false;
                        tabid = dtstand.Rows[i]["table_id"].ToStringEx();
                        for (int j = 0; j < dtrecord.Rows.Count; j++)
                        {
                            if (tabid == dtrecord.Rows[j]["table_id"].ToStringEx())
                            {
                                blnExit = true;
                                break;
                            }
                        }
                        if (!blnExit)
                        {
                            dalPost.InSerTabCmtrans(softid, tabid, -1);
                            state = true;
                        }
                    }

                }
                else
                {
                    dalPost.CreateDefaultDownList(softid, branchNo);
                    state = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
            return state;
        }

        public Result IsDownData(string srvAddr, string appKey, string branchNo, string softId)
        {
            Result result = new Result();
            try
            {
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
            return result;
        }

        private bool DwTabcompare(string softid)
        {
            // Delegates to InSerTabCmtrans(softid) and returns true when it does not throw; an
            // exception is logged and gives false.
            DalGetDownTab dalPost = new DalGetDownTab();
            bool state = false;
            string tabid = string.Empty;
            try
            {
                dalPost.InSerTabCmtrans(softid);
                state = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
            return state;
        }

        /// <summary>
        /// 将数据表转换成模型
        /// </summary>
        private List<DownTabParam> GetDtDowTab(DataTable dt, string softid, string branch_no)
        {
            // Each row maps table_id to sTablename, down_flag to iLocalChange and IsBranch to
            // iIsBranch. Every row gets the same menu code, looked up once for softid and
            // branch_no. sWhere is set to "0" only for rows whose softid column reads "0"; other
            // rows leave it unset.
            List<DownTabParam> listDown = new List<DownTabParam>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DownTabParam downTab;
                DalGetDownTab bll = new DalGetDownTab();
                string menu_code = bll.GetMenuCode(softid, branch_no);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    downTab = new DownTabParam();
                    downTab.sTablename = dt.Rows[i]["table_id"].ToStringEx();
                    downTab.iLocalChange = dt.Rows[i]["down_flag"].ToStringEx().ToIntEx();
                    downTab.iIsBranch = dt.Rows[i]["IsBranch"].ToStringEx().ToIntEx();
                    if (dt.Rows[i]["softid"].ToStringEx() == "0")
                    {
                        downTab.sWhere = "0";
                    }
                    downTab.sOldMenu = menu_code;
                    listDown.Add(downTab);
                }
            }
            return listDown;
        }

        private bool AddTaBData(string strPath, string fileKey, string softid)
        {
            // Returns true once data.txt is found, non-empty and processed through to the price
            // update; a missing or empty manifest gives false, as does any exception that reaches
            // the catch.
            DalDwTabData dalPost = new DalDwTabData();
            DalItemInfo dls = new DalItemInfo();
            string tabNameTemp = string.Empty;
            bool bln = false;
            try
            {
                List<string> cmd = new List<string>();
                string strfile = string.Empty;
                string strTab = string.Empty;
                string strSql = string.Empty;
                // The manifest is looked for first at downLoad\data.txt, then at
                // downLoad\<fileKey>\data.txt, for archives whose contents sit in a subfolder
                // named by fileKey.
                strfile = Path.Combine(strPath, "data.txt");
                if (!File.Exists(strfile))
                {
                    strfile = Path.Combine(strPath, fileKey, "data.txt");
                }
                if (File.Exists(strfile))
                {
                    string reTab = FileOP.ReadTxt(strfile);
                    if (!string.IsNullOrEmpty(reTab))
                    {
                        List<DwTabDataInfo> tabinfos = JsonHelp.ToObject<List<DwTabDataInfo>>(reTab);
                        //优先更新数据库脚本
                        DwTabDataInfo upTabinfo = tabinfos.Find(param => param.sTablename.Equals("sys_updata"));
                        if (upTabinfo != null)
                        {
                            UpdateDBscript(strPath, upTabinfo);
                        }
                        // Deletions run before inserts, so a row that is both deleted and re-sent
                        // in the same download ends up present.
                        List<DwTabDataInfo> listbakTab = tabinfos.FindAll(param => param.sTablename.Contains("_bak"));
                        if (listbakTab != null && listbakTab.Count > 0)
                        {
                            DoSendMsg("正在删除已删除的数据");
                            DelTabInfo(strPath, listbakTab, softid);
                        }
                        foreach (DwTabDataInfo item in tabinfos)
                        {
                            if (item.iRecordCount > 0 && !item.sTablename.Contains("_bak"))//删除表不添加数据
                            {
                                // File naming example: table bi_item with iTabIndex 2 reads
                                // bi_item0-2.txt when softid is 0 and bi_item-2.txt otherwise;
                                // each file is looked for in the root, then in the fileKey
                                // subfolder.
                                if (item.softid == 0)
                                {
                                    tabNameTemp = string.Format("{0}0-{1}.txt", item.sTablename, item.iTabIndex);
                                }
                                else
                                {
                                    tabNameTemp = string.Format("{0}-{1}.txt", item.sTablename, item.iTabIndex);
                                }

                                strfile = Path.Combine(strPath, tabNameTemp);
                                if (!File.Exists(strfile)) strfile = Path.Combine(strPath, fileKey, tabNameTemp);
                                if (File.Exists(strfile))
                                {
                                    strTab = item.sTablename;
                                    strSql = FileOP.ReadTxt(strfile);
                                    // TOInsertSql turns the file's content into insert statements
                                    // for this table, with iMaxChange passed along; an empty list
                                    // is not sent.
                                    cmd = TransCommon.TOInsertSql(item.softid, strTab, strSql, item.iMaxChange);
                                    if (cmd.Count > 0) dalPost.AddData(cmd);
                                }

                                // Images from downLoad\Images are copied only for a bi_pic entry
                                // that has records, once for each such entry.
                                if (item.sTablename == "bi_pic")
                                {
                                    //图片下载
                                    CopyImages(Path.Combine(strPath, "Images"), softid);
                                }
                            }
                        }

                        // After all inserts, prices are refreshed. The branch-specific update runs
                        // when bi_item or bi_distprc is in the manifest, and the parameterless
                        // update runs whenever any of the three tables appears, even with zero
                        // records.
                        List<DwTabDataInfo> listTab = tabinfos.FindAll(param => param.sTablename.Equals("bi_item") || param.sTablename.Equals("bi_distprc") || param.sTablename.Equals("bi_distsize"));
                        if (listTab != null && listTab.Count > 0)
                        {
                            if (listTab.Exists(x => x.sTablename.Equals("bi_item")) || listTab.Exists(x => x.sTablename.Equals("bi_distprc")))
                            {
                                dls.UpdateBranchPrc(SysParam.softId, SysParam.BranchNo);
                            }
                            dls.UpdateBranchPrc();
                        }
                        bln = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizDownData), ex);
            }
            return bln;
        }

        private void CopyImages(string dwPathImg, string softid)
        {
            try
            {
                string appPath = Application.StartupPath;
                string f_name = string.Empty;
                string sTemp = string.Empty;
                string picpath = string.Empty;
                string[] fileNames = Directory.GetFiles(dwPathImg);
                picpath = Path.Combine(appPath, "Update", "updata", "winfoodSrv", "Images");
                if (!Directory.Exists(picpath))
                {
                    Directory.CreateDirectory(picpath);
                }

                for (int i = 0; i < fileNames.Length; i++)
                {
                    f_name = Path.GetFileName(fileNames[i]);

                    sTemp = Path.Combine(picpath, f_name);
                    File.Copy(fileNames[i], sTemp, true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
        }

        private void UpdateDBscript(string strPath, DwTabDataInfo dwTab)
        {
            // Reads sys_updata0-<index>.txt, always the softid-0 name and only from the root
            // folder, and runs each entry's up_sql through TransCommon.UpdateDB. Each script has
            // its own try, so a failing statement or a row without up_sql is logged and the rest
            // still run. Parse errors are not caught here; they reach AddTaBData's catch, which
            // skips the remaining import and returns false.
            string tabData = string.Empty;
            string sql = string.Empty;
            string sFile = Path.Combine(strPath, string.Format("{0}0-{1}.txt", dwTab.sTablename, dwTab.iTabIndex));
            if (File.Exists(sFile))
            {
                tabData = FileOP.ReadTxt(sFile);
                List<Dictionary<string, string>> s_keys = JsonHelp.ToObject<List<Dictionary<string, string>>>(tabData);
                foreach (Dictionary<string, string> item in s_keys)
                {
                    try
                    {
                        sql = item["up_sql"];
                        TransCommon.UpdateDB(sql);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizDownData), "数据库脚本更新失败，失败原因：" + ex.ToStringEx());
                    }
                }
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. it's
            // becomes it''s. Null stays null, which the formatting below writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除表存储的值
        /// </summary>
        /// <returns></returns>
        private bool DelTabInfo(string strPath, List<DwTabDataInfo> listdwTab, string softid)
        {
            // Each JSON row of a _bak file becomes three statements: delete the matching row from
            // the base table (the name without _bak), delete it from the _bak table, then insert
            // it into the _bak table. The _bak table therefore keeps one copy of each deleted row.
            // Statements for one file are sent together and the lists cleared before the next
            // file. Returns true when at least one file was processed.
            bool state = false;
            try
            {
                int i = 0;
                string f_path = string.Empty;
                string f_tab = string.Empty;
                string tpath = string.Empty;
                List<string> s_cmd = new List<string>();
                List<bi_picParam> listPic = new List<bi_picParam>();
                foreach (DwTabDataInfo item in listdwTab)
                {
                    f_tab = item.sTablename.Replace("_bak", "");
                    // Only keys that are columns of the _bak table, as reported by GetDBTabCol,
                    // are used; other JSON keys are ignored.
                    Dictionary<string, string> s_dic = TransCommon.GetDBTabCol(item.sTablename);

                    if (item.softid == 0)
                    {
                        f_path = string.Format("{0}0-{1}.txt", item.sTablename, item.iTabIndex);
                    }
                    else
                    {
                        f_path = string.Format("{0}-{1}.txt", item.sTablename, item.iTabIndex);
                    }
                    tpath = Path.Combine(strPath, f_path);
                    if (File.Exists(tpath))
                    {
                        string reTab = FileOP.ReadTxt(tpath);
                        List<Dictionary<string, string>> listKeys = JsonHelp.ToObject<List<Dictionary<string, string>>>(reTab);
                        bool isbak = false;
                        foreach (Dictionary<string, string> keyItem in listKeys)
                        {
                            i = 0;
                            StringBuilder whereStr = new StringBuilder();
                            StringBuilder fieldStr = new StringBuilder();
                            StringBuilder valueStr = new StringBuilder();
                            // The where clause uses every matched column except last_date and
                            // last_change, while the insert uses them all. i only places the
                            // commas in the field lists; the where clause checks its own length,
                            // so a timestamp key coming first still gives correct "and" joins.
                            // Example: {item_id:1, last_date:x} gives "where item_id='1'" and
                            // "(item_id,last_date) values ('1','x')".
                            foreach (string key in keyItem.Keys)
                            {
                                if (s_dic.ContainsKey(key))
                                {
                                    if (i > 0)
                                    {
                                        if (key != "last_date" && key != "last_change") whereStr.AppendFormat(whereStr.Length > 0 ? " and {0}='{1}'" : " {0}='{1}'", key, EscapeSql(keyItem[key]));
                                        fieldStr.Append("," + key);
                                        valueStr.Append(",'" + EscapeSql(keyItem[key]) + "'");
                                    }
                                    else
                                    {
                                        if (key != "last_date" && key != "last_change") whereStr.AppendFormat(" {0}='{1}'", key, EscapeSql(keyItem[key]));
                                        fieldStr.Append(key);
                                        valueStr.Append("'" + EscapeSql(keyItem[key]) + "'");
                                    }
                                    i++;
                                }
                            }
                            //新版本修改为指定列表名_bak 备份删除数据
                            StringBuilder sql = new StringBuilder();
                            isbak = false;
                            sql.AppendFormat("delete from {0} where {1}", f_tab, whereStr);
                            s_cmd.Add(sql.ToStringEx());
                            sql = new StringBuilder();
                            sql.AppendFormat("delete from {0} where {1}", item.sTablename, whereStr);
                            s_cmd.Add(sql.ToStringEx());
                            sql = new StringBuilder();
                            sql.AppendFormat("insert into {0} ({1}) values ({2})", item.sTablename, fieldStr, valueStr);
                            s_cmd.Add(sql.ToStringEx());
                            // A bi_pic_bak row must contain item_id, or the indexer throws into
                            // the outer catch. Picture paths are collected here, before AddData
                            // runs this file's statements.
                            if (item.sTablename == "bi_pic_bak")
                            {
                                string itemid = keyItem["item_id"];
                                GetItemPicPath(ref listPic, item.softid, itemid);
                            }
                            isbak = true;
                        }
                        // down_flag moves to iMaxChange only when the file had at least one row;
                        // the table_id written is the _bak name.
                        if (isbak) s_cmd.Add(string.Format("update cm_trans set down_flag={0} where softid={1} and table_id='{2}'", item.iMaxChange, item.softid, EscapeSql(item.sTablename)));
                        DalDwTabData dalPost = new DalDwTabData();
                        dalPost.AddData(s_cmd);
                        // Picture files are deleted after this file's SQL batch has been sent.
                        DelItemPic(listPic, softid);
                        s_cmd.Clear();
                        listPic.Clear();
                        state = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
            return state;
        }

        private void GetItemPicPath(ref List<bi_picParam> listPic, int? softid, string itemid)
        {
            // Appends the pictures of one item to listPic; ref lets it create the list when the
            // caller passes null. Exceptions are logged and leave whatever was already appended.
            try
            {
                DalItemInfo dalitem = new DalItemInfo();
                List<bi_picParam> list = dalitem.GetItemPic(softid, itemid);
                if (list == null) return;
                if (listPic == null) listPic = new List<bi_picParam>();
                foreach (bi_picParam item in list)
                {
                    listPic.Add(item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }

        }

        private void DelItemPic(List<bi_picParam> listPic, string softid)
        {
            try
            {
                // Only the file name of pic_path is used; the small and the big copy are removed
                // from StartupPath\file\Images\<softid>\OtherPic_small and OtherPic_big.
                if (listPic == null)
                {
                    return;
                }
                string appPath = Application.StartupPath;
                string f_name = string.Empty;
                string sTemp = string.Empty;
                string sbigPath = string.Empty;
                string ssmallPath = string.Empty;
                string f_Temp = string.Empty;
                foreach (bi_picParam item in listPic)
                {
                    f_Temp = Path.GetFileName(item.pic_path);

                    sTemp = Path.Combine(appPath, "file", "Images", softid, "OtherPic_small", f_Temp);
                    sbigPath = Path.Combine(appPath, "file", "Images", softid, "OtherPic_big", f_Temp);
                    //删除原有图片
                    try
                    {
                        if (File.Exists(sTemp))
                        {
                            File.Delete(sTemp);
                        }
                        if (File.Exists(sbigPath))
                        {
                            File.Delete(sbigPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizDownData), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownData), ex);
            }
        }
    }
}
