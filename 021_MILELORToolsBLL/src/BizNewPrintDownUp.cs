/*
 * Moves POS print templates between local folders and a remote service. ModelUp, QueryModelList
 * and ModelDel each serialize a payload to JSON and pass it, with the first eight characters of
 * the key, to IOEDString.Request. They hash that output with HashEncode.GetMD5, send both through
 * PosProxy.NetRequest, and unwrap the server's Result from the transport Result's oResult.
 * UploadPrintModeToServer gathers templates from four folders through GetNewModel and GetOldModel,
 * tagging them with type codes A, C, D and E. DownloadPrintModeToServer fetches a list and writes
 * each entry back through SavePrintModelToLoacl, which maps the same codes to the same folders, so
 * the two mappings must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using System.IO;
using MILELOR.Tools.BLL;
using System.Windows.Forms;
using System.Xml;

namespace MILELOR.Tools.BLL
{
    public class BizNewPrintDownUp
    {
        /// <summary>
        /// 上传打印模板
        /// </summary>
        /// <param name="prints"></param>
        /// <returns></returns>
        public Result ModelUp(List<MILELOR.Tools.Model.sys_posprint_file> prints)
        {
            // r starts as a failure with a default message, and the caller gets this failure
            // Result instead of an exception when anything in the try throws.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "模板上传失败！";
            try
            {
                string jsonParam = JsonHelp.ToString(prints);
                // SysPara.Key must hold at least eight characters; a shorter key makes Substring
                // throw, the catch logs it, and the default failure is returned.
                String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                // The hash of the prepared payload travels with it, and the full key is passed
                // separately from the eight-character prefix used to prepare it.
                Result ret = PosProxy.NetRequest(Condition.LabNewPrintUp, senddata, md5, SysPara.Key);
                // Transport success only means the call went through; the server's own verdict is
                // the Result serialized in oResult, which replaces r wholesale, message included.
                if (ret.bResult)
                {
                    r = JsonHelp.ToObject<Result>(ret.oResult.ToStringEx(false));
                }
                else
                {
                    // On transport failure r keeps bResult false but takes the transport's message
                    // in place of the default one.
                    r.errMsg = ret.errMsg;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; r still holds the default failure.
                Log.WriteLog(typeof(BizStock), ex);
            }
            return r;
        }
        /// <summary>
        /// 查询打印模板
        /// </summary>
        /// <param name="modeType"></param>
        /// <returns></returns>
        public Result QueryModelList(string modeType)
        {
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "查询模板失败！";
            try
            {
                // Unlike upload and delete, the query sends only identifying fields: software id
                // and operator from SysPara plus the requested type code.
                LabNewPrintParam p = new LabNewPrintParam();
                p.softid = SysPara.softid;
                p.oper_id = SysPara.operId;
                p.model_type = modeType;
                string jsonParam = JsonHelp.ToString(p);
                String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                Result ret = PosProxy.NetRequest(Condition.LabNewPrintQuery, senddata, md5, SysPara.Key);
                if (ret.bResult)
                {
                    // The server Result replaces r; any template data it returns stays in its
                    // oResult for the caller to deserialize.
                    r = JsonHelp.ToObject<Result>(ret.oResult.ToStringEx(false));
                }
                else
                {
                    r.errMsg = ret.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStock), ex);
            }
            return r;
        }
        /// <summary>
        /// 删除打印模板
        /// </summary>
        /// <param name="prints"></param>
        /// <returns></returns>
        public Result ModelDel(List<MILELOR.Tools.Model.sys_posprint_file> prints)
        {
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "模板删除失败！";
            try
            {
                // Same request shape as ModelUp, so full template records are sent rather than
                // just their ids; only the endpoint Condition.LabNewPrintDel differs.
                string jsonParam = JsonHelp.ToString(prints);
                String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                Result ret = PosProxy.NetRequest(Condition.LabNewPrintDel, senddata, md5, SysPara.Key);
                if (ret.bResult)
                {
                    r = JsonHelp.ToObject<Result>(ret.oResult.ToStringEx(false));
                }
                else
                {
                    // As in the other calls, a transport failure keeps bResult false and carries
                    // the transport's message.
                    r.errMsg = ret.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStock), ex);
            }
            return r;
        }

        /// <summary>
        /// 上传打印模板到中央服务器
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public Result UploadPrintModeToServer(int softid, string operId, string key)
        {
            // The collection order fixes the payload order: PrintBarModel (A), PrintMold (C),
            // PrintLabModel (D), PrintLabMold (E). Each helper catches its own errors and returns
            // an empty list, so one unreadable folder does not stop the others.
            List<sys_posprint_file> printMold = new List<sys_posprint_file>();
            printMold.AddRange(GetNewModel("PrintBarModel", softid, operId, "A"));
            printMold.AddRange(GetOldModel("PrintMold", softid, operId, "C"));
            printMold.AddRange(GetNewModel("PrintLabModel", softid, operId, "D"));
            printMold.AddRange(GetOldModel("PrintLabMold", softid, operId, "E"));
            Result ret = new Result();
            Result netRet = new Result();
            // When no folder yields a template, no request is made and success is reported.
            if (printMold == null || printMold.Count <= 0)
            {
                ret.bResult = true;
                return ret;
            }
            try
            {
                string jsonParam = JsonHelp.ToString(printMold);
                // Uses the key parameter rather than SysPara.Key, so the caller chooses the key;
                // it must be at least eight characters.
                String senddata = IOEDString.Request(jsonParam, key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                netRet = PosProxy.NetRequest(Condition.UploadPrintModeToServer, senddata, md5, key);
                // On transport failure ret stays the freshly constructed Result, and netRet's
                // message is not copied into it.
                if (netRet.bResult)
                {
                    ret = JsonHelp.ToObject<Result>(netRet.oResult.ToStringEx(false));
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
            return ret;
        }
        /// <summary>
        /// 获取pos端打印模板，保存至list
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <param name="mode_type"></param>
        /// <returns></returns>
        private List<sys_posprint_file> GetNewModel(String pathName, int softid, string operId, string mode_type)
        {
            List<sys_posprint_file> newPrints = new List<sys_posprint_file>();
            try
            {
                //获取模板文件夹
                string thePath = System.IO.Path.Combine(Environment.CurrentDirectory, "Print", pathName);
                // GetFiles returns full paths, so the Path.Combine below returns fileName
                // unchanged, because Combine drops its first part when the second is rooted.
                String[] _temp = Directory.GetFiles(thePath);
                if (_temp.Length == 0) return newPrints;
                
                Dictionary<string, string> modelList = new Dictionary<string, string>();
                foreach (string fileName in _temp)
                {
                    string curFileName = Path.Combine(thePath, fileName);
                    if (File.Exists(curFileName))
                    {
                        // Only the first line of each file is read and stored as the template
                        // content; anything after the first line break is not uploaded.
                        StreamReader sr = File.OpenText(curFileName);
                        string tempStr = sr.ReadLine();
                        sr.Close();
                        // Keys are full paths from one directory listing, so Add cannot meet a
                        // duplicate.
                        modelList.Add(fileName, tempStr);
                    }
                }
                if (modelList?.Count > 0)
                {
                    foreach (string curFileName in modelList.Keys)
                    {
                        // mode_id and mode_name both take the bare file name, e.g.
                        // ...\Print\PrintBarModel\tag.txt gives tag.txt; the download path uses
                        // mode_id as the file name again.
                        newPrints.Add(new MILELOR.Tools.Model.sys_posprint_file()
                        {
                            mode_id = Path.GetFileName(curFileName),
                            mode_name = Path.GetFileName(curFileName),
                            mode_type = mode_type,
                            mode_file = modelList[curFileName],
                            oper_id = operId,
                            softid = softid
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
            return newPrints;
        }
        /// <summary>
        /// 获取pos端打印模板，保存至list
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <param name="mode_type"></param>
        /// <returns></returns>
        private List<sys_posprint_file> GetOldModel(String pathName, int softid, string operId, string mode_type)
        {
            List<sys_posprint_file> newPrints = new List<sys_posprint_file>();
            try
            {
                // pathName is used as a relative path, resolved against the process's current
                // directory.
                String fullPath = pathName;
                if (!Directory.Exists(fullPath))
                {
                    // A missing folder is restored from a same-named .zip through ZipMold if that
                    // archive exists; otherwise an empty folder is created.
                    if (File.Exists(pathName + ".zip"))
                    {
                        ZipMold(pathName);
                    }
                    else
                    {
                        Directory.CreateDirectory(fullPath);
                    }
                    
                }
               
                if (Directory.Exists(fullPath)) //是否存在PrintMold
                {
                    //获取模板文件夹
                    String[] _temp = Directory.GetFiles(pathName);
                    // An empty folder triggers an extraction and a fresh listing.
                    if (_temp.Length == 0)
                    {
                        ZipMold(pathName);
                        _temp = Directory.GetFiles(pathName);
                    }
                    // Files are listed again through an absolute path built from the current
                    // directory, and these full paths become the dictionary keys.
                    string thePath = Path.Combine(Environment.CurrentDirectory, pathName);
                    String[] path = Directory.GetFiles(thePath);
                    Dictionary<string, string> modelList = new Dictionary<string, string>();
                    foreach (string file in path)
                    {
                        string moldPath = Path.Combine(thePath, file);
                        if (System.IO.File.Exists(moldPath))
                        {
                            // Each file must parse as XML, and with XmlResolver null no DTDs or
                            // external entities are fetched while loading. One file that fails to
                            // parse throws into the catch, and since records are only built after
                            // the loop, the whole folder then yields an empty list.
                            XmlDocument xml = new XmlDocument();
                            xml.XmlResolver = null;
                            xml.Load(moldPath);
                            // InnerXml serializes the parsed document back to one string, so the
                            // full markup is uploaded, not just the first line as for
                            // GetNewModel's folders.
                            string xmlStr = xml.InnerXml.ToStringEx(false);
                            modelList.Add(file, xmlStr); 
                        }
                    }
                    if (modelList?.Count > 0)
                    {
                        foreach (string curFileName in modelList.Keys)
                        {
                            newPrints.Add(new MILELOR.Tools.Model.sys_posprint_file()
                            {
                                mode_id = Path.GetFileName(curFileName),
                                mode_name = Path.GetFileName(curFileName),
                                mode_type = mode_type,
                                mode_file = modelList[curFileName],
                                oper_id = operId,
                                softid = softid
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
            return newPrints;
        }

        /// <summary>
        /// 批量标签解压
        /// </summary>
        /// <param name="pathName"></param>
        private void ZipMold(string pathName)
        {
            // The archive is looked up and extracted in Application.StartupPath, which can differ
            // from the current directory used elsewhere in this class.
            string rootDir = Application.StartupPath;
            Zip.UnZip(Path.Combine(rootDir, pathName + ".zip"), rootDir, rootDir, "zip", "");
        }
        /// <summary>
        ///  从中央服务器下载模板
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <param name="key"></param>
        public void DownloadPrintModeToServer(int softid, string operId, string key)
        {
            Result ret = new Result();
            Result netRet = new Result();
            List<sys_posprint_file> prints=new List<sys_posprint_file>();
            try
            {
                // The request carries only the operator and software id; which templates come back
                // is decided by the server.
                LabNewPrintParam p = new LabNewPrintParam()
                {
                    oper_id = operId,
                    softid = softid
                };
                string jsonParam = JsonHelp.ToString(p);
                String senddata = IOEDString.Request(jsonParam, key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                // The caller's key is used both for preparing the payload and for the call, so it
                // must be at least eight characters.
                netRet = PosProxy.NetRequest(Condition.DownloadPrintModeToServer, senddata, md5, key);
                if (netRet.bResult)
                {
                    // Two levels must succeed, the transport Result and the server Result inside
                    // it, before oResult is read as a template list. A failure at either level
                    // leaves prints empty and nothing is written, and since the method returns
                    // nothing the caller is not told.
                    ret = JsonHelp.ToObject<Result>(netRet.oResult.ToStringEx(false));
                    if (ret.bResult)
                    {
                        prints = JsonHelp.ToObject<List<sys_posprint_file>>(ret.oResult.ToStringEx(false));
                    }
                }
                if (prints != null && prints.Count > 0)
                {
                    foreach (sys_posprint_file print in prints)
                    {
                        // Each template is saved on its own; SavePrintModelToLoacl catches its own
                        // exceptions, so one bad entry does not stop the rest.
                        SavePrintModelToLoacl(print);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
        }
        /// <summary>
        /// 保存模板到本地文件
        /// </summary>
        /// <param name="printModel"></param>
        private void SavePrintModelToLoacl(sys_posprint_file printModel)
        {
            List<sys_posprint_file> prints = new List<sys_posprint_file>();
            string printPathName = string.Empty;
            try
            {
                // The type codes map back to the folders the upload reads: A and D are plain-text
                // folders under Print, and C and E are XML folders at the top level.
                switch (printModel.mode_type)
                {
                    case "A":
                        printPathName = @"Print\PrintBarModel";
                        break;
                    case "C":
                        printPathName = @"PrintMold";
                        break;
                    case "D":
                        printPathName = @"Print\PrintLabModel";
                        break;
                    case "E":
                        printPathName = @"PrintLabMold";
                        break;
                    default:
                        break;
                }
                // Any other type code leaves the name empty, and the template is skipped without
                // writing anything.
                if (string.IsNullOrWhiteSpace(printPathName))
                {
                    return;
                }
                // The relative folder is created under the current directory when absent.
                if (!Directory.Exists(printPathName))
                {
                    //本地文件夹不存在
                    Directory.CreateDirectory(printPathName);
                }
                if (Directory.Exists(printPathName))
                {
                    //获取本地模板文件夹路径
                    string thePath = Path.Combine(Environment.CurrentDirectory, printPathName);
                    if (printModel.mode_type == "A" || printModel.mode_type == "D")
                    {
                        // mode_id comes from the server and is joined to the folder;
                        // IsInsideFolder rejects names that resolve outside it, such as
                        // ..\other.txt or a rooted path, and those entries are skipped silently.
                        string filePath = Path.Combine(thePath, printModel.mode_id);
                        if (!IsInsideFolder(thePath, filePath))
                        {
                            return;
                        }
                        // An existing file is deleted first, then mode_file is written as-is.
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                        File.WriteAllText(filePath, printModel.mode_file);
                    }
                    else
                    {
                        string filePath = Path.Combine(thePath, printModel.mode_id);
                        if (!IsInsideFolder(thePath, filePath))
                        {
                            return;
                        }
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                        // XML types are parsed before saving, so mode_file must be well-formed
                        // XML; with XmlResolver null no external resources are fetched.
                        XmlDocument xml = new XmlDocument();
                        xml.XmlResolver = null;
                        xml.LoadXml(printModel.mode_file);
                        xml.Save(filePath);//打印模板格式
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
        }

        /// <summary>
        /// GetFullPath normalizes both paths and resolves . and .. segments. The root gets exactly
        /// one trailing separator so a sibling sharing the prefix fails: with folder
        /// C:\app\PrintMold, C:\app\PrintMold2\x.xml is rejected and C:\app\PrintMold\x.xml passes.
        /// The folder path itself also fails, and case is ignored.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
