/*
 * Builds a zip of incremental table data for a client sync. For each requested table whose server
 * change number is above the client's iLocalChange, rows are fetched through DanAnBLL and written
 * as JSON text files into a per-request folder Temp/<filekey>, and each file gets a DwTabDataInfo
 * entry. The entry list is then written to data.txt in the same folder. The folder is compressed
 * into Temp/<filekey>.zip, the zip is read back as bytes, and the folder and zip are deleted.
 * DownloadTxtPage pages each table in 1000-row chunks and resolves paths from the web root, while
 * LocalDownloadTxtPage writes one part per table and resolves paths from the application base
 * directory; for bi_pic rows, image files can also be copied into an Images subfolder before
 * compression.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using MILELOR.Food.BLL.Service;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// Keeps no fields. Each call builds its own folder, and concurrent requests are kept apart by
    /// the filekey value, which combines softid, user id and the current time.
    /// </summary>
    public class BLFile
    {
        /// <summary>
        /// Returns the zip bytes, or null when no DwTabDataInfo entry was collected. filekey is
        /// assigned through ref before any data is read, so the caller receives the key even when
        /// the result is null. Any exception is logged and rethrown to the caller, such as
        /// BizDownData.Download.
        /// </summary>
        public byte[] DownloadTxtPage(LoginUserParam userInfo, List<DownTabParam> param, ref string filekey, bool isdownImage)
        {
            // Reused for every table; it holds the server's latest change number for the table
            // being processed.
            int iMaxChange = 0;
            byte[] filedata = null;

            try
            {
                

                // MapPath("~") gives the physical web root, so this method needs a running hosting
                // environment; LocalDownloadTxtPage uses the AppDomain base directory instead.
                string filepath = HostingEnvironment.MapPath("~");
                // Softid, user id and UTC file time are concatenated with no separator; for
                // example, softid 12 and user u01 give "12u01" followed by the file-time digits.
                filekey = userInfo.iSoftid.ToString() + userInfo.sUserId + DateTime.Now.ToFileTimeUtc().ToString();
                Log.WriteDebug(typeof(BLFile), "获取地址 filepath:" + filepath + ";  filekey:" + filekey);
                // This folder is only a path here; GetDataInfo creates it only once a table
                // actually has rows.
                filepath = global::System.IO.Path.Combine(filepath, "Temp", filekey);
                string fileDataPath = global::System.IO.Path.Combine(filepath, "data.txt");
                Log.WriteDebug(typeof(BLFile), "获取地址 filepath:" + filepath + ";  fileDataPath:" + fileDataPath);
                string sErrorMsg = string.Empty;
                DanAnBLL danAnBLL = new DanAnBLL();
                //返回存储的数据集合
                List<DwTabDataInfo> listTabData = new List<DwTabDataInfo>();

                //商户信息 单独处理
                DownTabParam branchParam = param.Find(p => p.sTablename.Equals("bi_branch"));
                // bi_branch is handled before the loop so that its entries come first in data.txt.
                // Find takes only the first match, and the loop below skips every bi_branch entry,
                // so a duplicated bi_branch request is processed once.
                if (branchParam !=null)
                {
                    // Rows are fetched only when the server's last change number is strictly
                    // greater than the client's; an equal number means the client is current.
                    iMaxChange = danAnBLL.GetLastChange(userInfo, branchParam);
                    if (iMaxChange > branchParam.iLocalChange)
                    {
                        List<DwTabDataInfo> listTabInfo = new List<DwTabDataInfo>();
                        // bi_branch gets the caller's flag, but GetDataInfo copies images only for
                        // bi_pic, so the flag has no effect for this table.
                        listTabInfo = GetDataInfo(userInfo, branchParam, iMaxChange, filepath, isdownImage);
                        listTabData.AddRange(listTabInfo);
                    }
                }
                
                //其余信息
                foreach (var obj in param)
                {
                    if (obj.sTablename == "bi_branch") //商户信息 单独处理，上面已经处理
                    {
                        continue;
                    }
                    
                    // Each table gets its own GetLastChange call, so one DanAnBLL instance serves
                    // every table in the request.
                    iMaxChange = danAnBLL.GetLastChange(userInfo, obj);
                    if (iMaxChange > obj.iLocalChange)
                    {
                        List<DwTabDataInfo> listTabInfo = new List<DwTabDataInfo>();
                        // bi_pic always passes true, so its pictures are copied whatever the
                        // caller's isdownImage is. Other tables pass the caller's flag, which
                        // GetDataInfo reads only for bi_pic.
                        if (obj.sTablename == "bi_pic")
                        {
                            listTabInfo = GetDataInfo(userInfo, obj, iMaxChange, filepath, true);
                        }
                        else
                        {
                            listTabInfo= GetDataInfo(userInfo, obj, iMaxChange, filepath, isdownImage);
                        }
                        listTabData.AddRange(listTabInfo);
                    }
                }

                // data.txt is written and zipped only when at least one entry was collected;
                // otherwise filedata stays null.
                if (listTabData.Count > 0)
                {
                    // The whole entry list is serialized and logged in full, so this debug line
                    // grows with the number of tables and pages.
                    string listdata = JsonHelp.ToString(listTabData);
                    Log.WriteDebug(typeof(BLFile), "存在返回数据集合 listTabData.Count：" + listTabData.Count.ToString() + "； listdata :" + listdata);
                    string fileDataPass = global::System.IO.Path.Combine(filepath, "data.txt");
                    Log.WriteDebug(typeof(BLFile), "存在返回数据集合 地址：" + fileDataPass);

                    // data.txt must be written before DownloadFile runs, because DownloadFile
                    // compresses the folder and then deletes it.
                    File.WriteAllText(fileDataPass, listdata);
                    filedata = DownloadFile(filepath, filekey);
                    Log.WriteDebug(typeof(BLFile), "文件下载 DownloadFile");
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BLFile), err);
                // The exception is rethrown after logging, so callers see the failure and no bytes
                // are returned.
                throw err;
            }
            return filedata;
        }

        /// <summary>
        /// 获取表信息数据
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="param"></param>
        /// <param name="iMaxChange"></param>
        /// <param name="filepath"></param>
        /// <param name="isdownImage"></param>
        /// <returns></returns>
        private List<DwTabDataInfo> GetDataInfo(LoginUserParam userInfo, DownTabParam param, int iMaxChange, string filepath, bool isdownImage)
        {
            // Writes one JSON file per 1000-row page into filepath and returns one entry per
            // non-empty page. The list is empty when the change range has no rows.
            string filesPath = string.Empty;
            // Page size passed to GetMaxRecord together with the zero-based page index.
            int perPage = 1000;
            int current = 0;
            int tabIndex = 0;
            int TotalPage = 0;
            DanAnBLL danAnBLL = new DanAnBLL();
            List<DwTabDataInfo> listTabData = new List<DwTabDataInfo>();
            Log.WriteDebug(typeof(BLFile), "获取表最大记录 表名：" + param.sTablename + "； iMaxChange:" + iMaxChange.ToString() + ";  obj.iLocalChange:" + param.iLocalChange.ToString());

            DwTabDataInfo table;
            // This repeats the callers' check, so a call with iMaxChange not above iLocalChange
            // returns an empty list without querying.
            if (iMaxChange > param.iLocalChange)
            {
                // The row count decides how many pages are fetched. A count of zero skips the
                // table entirely, and the folder is then not created.
                int tabCount = danAnBLL.GetTabCount(userInfo, param, iMaxChange);
                if (tabCount > 0)
                {
                    // The folder is created lazily, so a request in which no table has rows never
                    // creates it.
                    if (!Directory.Exists(filepath))
                    {
                        Directory.CreateDirectory(filepath);
                    }

                    // Integer division plus one gives the page count. For example, 2500 rows give
                    // 3 pages (indexes 0 to 2) and 999 rows give 1. An exact multiple such as 2000
                    // also gives 3; the last page then returns no rows and is skipped by the row
                    // check below, while iPage still records 3 on the written entries.
                    TotalPage = tabCount / perPage + 1;
                   
                    Log.WriteDebug(typeof(BLFile), "存在数据 表名：" + param.sTablename + "； tabCount:" + tabCount.ToString() + ";  TotalPage:" + TotalPage.ToString());
                    for (int i = 0; i < TotalPage; i++)
                    {
                        table = new DwTabDataInfo();
                        // tabIndex is the zero-based page number, used for both the query and the
                        // file name.
                        tabIndex = i;
                        DataTable dt = danAnBLL.GetMaxRecord(userInfo, param, iMaxChange, perPage, tabIndex);
                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // For spec_clszk_result, an extra downDateTime column is added, and
                            // only the first row receives the current server time; the other rows
                            // leave it empty.
                            if (param.sTablename.Equals("spec_clszk_result"))
                            {
                                dt.Columns.Add("downDateTime");
                                dt.Rows[0]["downDateTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");  
                            }
                            // When sWhere is exactly "0", the file name gets a 0 after the table
                            // name and the entry's softid is 0. Otherwise the user's softid is
                            // used. For example, page 2 of bi_item becomes "bi_item0-2.txt" or
                            // "bi_item-2.txt".
                            if (param.sWhere == "0")
                            {
                                filesPath = string.Format("{0}0-{1}.txt", param.sTablename, tabIndex);
                                table.softid = 0;
                            }
                            else
                            {
                                filesPath = string.Format("{0}-{1}.txt", param.sTablename, tabIndex);
                                table.softid = (int)userInfo.iSoftid;
                            }
                            // The name is built from the client-supplied table name, so
                            // CombineInFolder throws if it would resolve outside the request
                            // folder.
                            filesPath = CombineInFolder(filepath, filesPath);

                            table.sTablename = param.sTablename;
                            table.iLocalChange = param.iLocalChange;
                            // iRecordCount is the row count of this page only, not of the whole
                            // table.
                            table.iRecordCount = dt.Rows.Count;
                            table.iMaxChange = iMaxChange;
                            table.iTabIndex = tabIndex;
                            // iPage holds the table's total page count and is the same on every
                            // entry of that table.
                            table.iPage = TotalPage;
                            string str = JsonHelp.ToJson(dt);

                            // WriteAllText replaces any existing file with the same name.
                            File.WriteAllText(filesPath, str);
                            listTabData.Add(table);
                            // Images are copied per page from that page's rows only.
                            if (param.sTablename == "bi_pic")
                            {
                                if (isdownImage)
                                {
                                    Log.WriteDebug(typeof(BLFile), "下载图片啦");
                                    CopyItmeImages(dt, filepath);
                                }
                            }
                        }
                    }
                }
            }
            return listTabData;
        }

        /// <summary>
        /// 获取表信息数据
        /// </summary>
        /// <param name="userinfo"></param>
        /// <param name="param"></param>
        /// <param name="iMaxChange"></param>
        /// <param name="filepath"></param>
        /// <param name="is_bak"></param>
        /// <returns></returns>
        private List<DwTabDataInfo> GetItemInfo(LoginUserParam userinfo, DownTabParam param, int iMaxChange, string filepath, bool is_bak)
        {
            // Single-file variant: it fetches item rows once through GetItemRecord, using softid,
            // branch number, client change number, sOldMenu and is_bak. It always returns exactly
            // one entry with iTabIndex 0 and iPage 1, even when no file was written because there
            // were no rows.
            DanAnBLL argreport = new DanAnBLL();
            List<DwTabDataInfo> listTabData = new List<DwTabDataInfo>();
            DwTabDataInfo table = new DwTabDataInfo();
            string filesPath = string.Empty;
            // Unlike GetDataInfo, this method creates the folder before knowing whether any rows
            // exist.
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }

            DataTable dt = argreport.GetItemRecord(userinfo.iSoftid.ToIntEx(), userinfo.sBranch_no, param.iLocalChange, param.sOldMenu, is_bak);

            // The same naming rule as GetDataInfo applies, with the page index fixed at 0.
            if (param.sWhere == "0")
            {
                filesPath = string.Format("{0}0-{1}.txt", param.sTablename, 0);
                table.softid = 0;
            }
            else
            {
                filesPath = string.Format("{0}-{1}.txt", param.sTablename, 0);
                table.softid = (int)userinfo.iSoftid;
            }
            filesPath = CombineInFolder(filepath, filesPath);
            // The JSON file is written only for a non-empty result, but the entry below is still
            // added.
            if (dt != null && dt.Rows != null && dt.Rows.Count >0)
            {
                string str = JsonHelp.ToJson(dt);
                File.WriteAllText(filesPath, str);
            }

            table.sTablename = param.sTablename;
            table.iLocalChange = param.iLocalChange;
            // For an empty result this records 0 rows, and the entry names a file that was not
            // written.
            table.iRecordCount = dt.Rows.Count;
            table.iMaxChange = iMaxChange;
            table.iTabIndex = 0;
            table.iPage = 1;
            listTabData.Add(table);
            return listTabData;
        }

        /// <summary>
        /// Joins folder and fileName, then throws ArgumentException unless the resolved full path
        /// lies inside folder; for example, a name such as "../x-0.txt" resolves to the parent and
        /// is rejected. The comparison ignores case. The combined path is returned, not the
        /// resolved full path.
        /// </summary>
        private static string CombineInFolder(string folder, string fileName)
        {
            string combined = global::System.IO.Path.Combine(folder, fileName);
            // Trailing separators are trimmed and exactly one is added back. This gives the same
            // base whether or not the folder ends with a slash, and it stops a sibling such as
            // Temp/abc2 from passing as inside Temp/abc.
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(combined);
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid table name for file path: " + fileName);
            }
            return combined;
        }

        /// <summary>
        /// Compresses filePath into Temp/&lt;key&gt;.zip under the web root, passing the bin folder
        /// path to Zip.CompressDirectory, and reads the zip into memory. Returns null if no zip
        /// file was produced. Exceptions are logged and rethrown.
        /// </summary>
        public static byte[] DownloadFile(string filePath, string key)
        {
            byte[] filedata = null;
            try
            {
                string path = HostingEnvironment.MapPath("~");
                string zipFile = global::System.IO.Path.Combine(path, "Temp", key + ".zip");
                string zipExeFile = global::System.IO.Path.Combine(path, "bin");
                Zip.CompressDirectory(filePath, zipFile, zipExeFile, "ZIP_PASSWORD_PLACEHOLDER");
                if (File.Exists(zipFile))
                {
                    filedata = FileToByte(zipFile);
                }
                // The bytes are read before the deletions; the source folder and the zip are
                // removed on the success path so that Temp does not accumulate per-request output.
                Directory.Delete(filePath, true);
                File.Delete(zipFile);
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BLFile), err);
                throw err;
            }

            return filedata;
        }

        /// <summary>
        /// Reads the whole file into a byte array. Unlike its callers, it logs any exception and
        /// returns null instead of throwing, so DownloadFile and New_DownloadFile then return null.
        /// </summary>
        public static byte[] FileToByte(string filePath)
        {
            byte[] filedata = null;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryReader br = new BinaryReader(fs);                
                    // ReadBytes takes an int count, so the stream length is cast to int.
                    byte[] filedataTemp = br.ReadBytes((int)fs.Length);
                    br.Close();
                    fs.Close();
                    filedata = filedataTemp;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BLFile), err);
            }
            return filedata;
        }

        /// <summary>
        /// For each row, it takes the file name from pic_path and copies
        /// Images/&lt;softid&gt;/OtherPic_small/&lt;name&gt; from the site's ~/file folder into
        /// &lt;path&gt;/Images. When the small file is missing, it falls back to
        /// Images/&lt;softid&gt;/OtherPic/&lt;name&gt;. Rows with an empty name, or with neither
        /// file present, are skipped. The method reads HttpContext.Current, so it depends on an
        /// active web request; any exception is logged and swallowed, which stops copying for the
        /// remaining rows.
        /// </summary>
        public static void CopyItmeImages(DataTable dt,string path)
        {
            try
            {
                string t_filepath = HttpContext.Current.Request.MapPath("~/file");
                Log.WriteDebug("文件路径："+ t_filepath);
                string sFile = string.Empty;
                string t_file = string.Empty;
                string t_softid = string.Empty;
                // Every copied image lands in this one flat folder, whatever the row's softid.
                string tempfile = Path.Combine(path, "Images\\");
                string sendfile = string.Empty;
                if (!Directory.Exists(tempfile))
                {
                    Directory.CreateDirectory(tempfile);
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    t_softid = dt.Rows[i]["softid"].ToStringEx();
                    // GetFileName drops any directory part, so "img/2/a.jpg" becomes "a.jpg" and
                    // only that name is looked up under the softid folders.
                    sFile = Path.GetFileName(dt.Rows[i]["pic_path"].ToStringEx());
                    if (!string.IsNullOrEmpty(sFile))
                    {
                        sendfile = Path.Combine(tempfile, sFile);
                        t_file = Path.Combine(t_filepath, "Images", t_softid, "OtherPic_small", sFile);
                        Log.WriteDebug("判断图片" + t_file + "是否存在");
                        if (File.Exists(t_file))
                        {
                            Log.WriteDebug("复制图片" + t_file + "到"+sendfile);
                            // Overwrite is allowed, so when two rows share a file name, the last
                            // copied file is the one left in the folder.
                            File.Copy(t_file, sendfile, true);
                            Log.WriteDebug("复制图片" + t_file + "到" + sendfile+"成功");
                        }
                        else
                        {
                            t_file = Path.Combine(t_filepath, "Images", t_softid, "OtherPic", sFile);
                            if (File.Exists(t_file))
                            {
                                Log.WriteDebug("复制图片" + t_file + "到" + sendfile);
                                File.Copy(t_file, sendfile, true);
                                Log.WriteDebug("复制图片" + t_file + "到" + sendfile + "成功");
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BLFile), err);
            }
        }
        /// <summary>
        /// Follows the same pipeline as DownloadTxtPage, with four differences: paths come from the
        /// AppDomain base directory, change numbers come from GetDownFlag, counts come from
        /// LocalGetTabCount, and each table is fetched once through New_GetMaxRecord. Tables are
        /// processed in request order with no special bi_branch step, and the caller's isdownImage
        /// decides whether bi_pic images are copied.
        /// </summary>
        public byte[] LocalDownloadTxtPage(LoginUserParam userInfo, List<DownTabParam> param, ref string filekey, bool isdownImage)
        {
            byte[] filedata = null;
            try
            {
                int iMaxChange = 0;
                // part is never advanced, so every file ends in -0 and every entry has iTabIndex
                // 0.
                int part = 0;

                string filepath = AppDomain.CurrentDomain.BaseDirectory.ToStringEx();
                filekey = userInfo.iSoftid.ToString() + userInfo.sUserId + DateTime.Now.ToFileTimeUtc().ToString();
                Log.WriteDebug(typeof(BLFile), "获取地址 filepath:" + filepath + ";  filekey:" + filekey);

                filepath = global::System.IO.Path.Combine(filepath, "Temp", filekey);
                string fileDataPath = global::System.IO.Path.Combine(filepath, "data.txt");
                Log.WriteDebug(typeof(BLFile), "获取地址 filepath:" + filepath + ";  fileDataPath:" + fileDataPath);

                string filesPath = string.Empty;
                DanAnBLL danAnBLL = new DanAnBLL();
                //返回存储的数据集合
                List<DwTabDataInfo> listTabData = new List<DwTabDataInfo>();

                foreach (var obj in param)
                {
                    iMaxChange = danAnBLL.GetDownFlag(userInfo, obj);
                    Log.WriteDebug(typeof(BLFile), "获取表最大记录 表名：" + obj.sTablename + "； iMaxChange:" + iMaxChange.ToString() + ";  obj.iLocalChange:" + obj.iLocalChange.ToString());

                    if (iMaxChange > obj.iLocalChange)
                    {
                        int tabCount = danAnBLL.LocalGetTabCount(userInfo, obj, iMaxChange);
                        if (tabCount > 0)
                        {
                            // As in GetDataInfo, the folder is created only when a table reports
                            // rows.
                            if (!Directory.Exists(filepath))
                            {
                                Directory.CreateDirectory(filepath);
                            }


                            Log.WriteDebug(typeof(BLFile), "存在数据 表名：" + obj.sTablename + "； tabCount:" + tabCount.ToString());

                            DwTabDataInfo table = new DwTabDataInfo();
                            // It is called with 0 as the size argument and part 0, and yields a
                            // single file per table.
                            DataTable dt = danAnBLL.New_GetMaxRecord(userInfo, obj, iMaxChange, 0, part);
                            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                            {
                                if (obj.sWhere == "0")
                                {
                                    filesPath = string.Format("{0}0-{1}.txt", obj.sTablename, part);
                                    table.softid = 0;
                                }
                                else
                                {
                                    filesPath = string.Format("{0}-{1}.txt", obj.sTablename, part);
                                    table.softid = (int)userInfo.iSoftid;
                                }
                                // CombineInFolder applies the same containment check to the
                                // client-supplied table name.
                                filesPath = CombineInFolder(filepath, filesPath);

                                table.sTablename = obj.sTablename;
                                table.iLocalChange = obj.iLocalChange;
                                table.iRecordCount = dt.Rows.Count;
                                table.iMaxChange = iMaxChange;
                                table.iTabIndex = part;
                                // iPage is fixed at 1 because only one part is written per table.
                                table.iPage = 1;
                                string str = JsonHelp.ToJson(dt);

                                File.WriteAllText(filesPath, str);
                                listTabData.Add(table);
                                if (obj.sTablename == "bi_pic")
                                {
                                    if (isdownImage)
                                    {
                                        Log.WriteDebug(typeof(BLFile), "下载图片啦");
                                        CopyItmeImages(dt, filepath);
                                    }
                                }
                            }
                        }
                    }
                }

                // As in DownloadTxtPage, nothing is written or zipped when no table produced rows.
                if (listTabData.Count > 0)
                {
                    string listdata = JsonHelp.ToString(listTabData);
                    Log.WriteDebug(typeof(BLFile), "存在返回数据集合 listTabData.Count：" + listTabData.Count.ToString() + "； listdata :" + listdata);
                    string fileDataPass = global::System.IO.Path.Combine(filepath, "data.txt");
                    Log.WriteDebug(typeof(BLFile), "存在返回数据集合 地址：" + fileDataPass);

                    File.WriteAllText(fileDataPass, listdata);
                    // New_DownloadFile resolves Temp from the same base directory as filepath
                    // above, so the zip sits beside the folder it compresses.
                    filedata = New_DownloadFile(filepath, filekey);
                    Log.WriteDebug(typeof(BLFile), "文件下载 DownloadFile");
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BLFile), err);
                throw err;
            }
            return filedata;
        }

        /// <summary>
        /// Same as DownloadFile, except the zip and bin paths come from the AppDomain base
        /// directory, so no hosting environment is needed. The zip path is logged before
        /// compressing.
        /// </summary>
        public static byte[] New_DownloadFile(string filePath, string key)
        {
            byte[] filedata = null;
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory.ToStringEx();
                string zipFile = global::System.IO.Path.Combine(path, "Temp", key + ".zip");
                string zipExeFile = global::System.IO.Path.Combine(path, "bin");
                Log.WriteDebug(typeof(BLFile), "文件下载 DownloadFile 地址：" + zipFile);
                Zip.CompressDirectory(filePath, zipFile, zipExeFile, "ZIP_PASSWORD_PLACEHOLDER");
                if (File.Exists(zipFile))
                {
                    filedata = FileToByte(zipFile);
                }
                Directory.Delete(filePath, true);
                File.Delete(zipFile);
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BLFile), err);
                throw err;
            }

            return filedata;
        }

    }
}
