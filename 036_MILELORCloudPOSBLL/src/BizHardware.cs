/*
 * Gathers a snapshot of this machine's hardware and disk details, tags it with the current softid,
 * branch, terminal and operator from SysPara plus a GUID, and sends it through DalHardware as a
 * record and as a log entry. The GUID is kept in hardinfo.json under the application path as a
 * list keyed by those four identifiers, so the same combination reuses its GUID across runs while
 * a new combination gets a fresh one. Free-space figures are whole megabytes. Every method catches
 * and logs its own exceptions and returns false, 0, an empty string or null instead of throwing.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizHardware
    {
        private static UpdateService Service = new UpdateService();
        /// <summary>
        /// The out values are zeroed first so they stay 0 if collection fails; otherwise they
        /// report free megabytes on the system drive and on the application drive.
        /// </summary>
        public static bool AddHardWare(out long sysfreespace, out long appfreespace)
        {
            bool flag = false;
            sysfreespace = 0;
            appfreespace = 0;
            try
            {
                // GetHardInfo returns null when any reading fails, and the next line then throws,
                // so the method logs the error and returns false with both sizes at 0.
                hardinfo hardinfo2 = GetHardInfo();
                hardinfo2.softid = SysPara.softid;
                hardinfo2.branch_no = SysPara.BranchNo;
                hardinfo2.oper_id = SysPara.operId;
                hardinfo2.jh_no = SysPara.Jh;
                hardinfo2.guid = GetGuid();
                sysfreespace = hardinfo2.sysfreespace;
                appfreespace = hardinfo2.freespace;
                DalHardware dalHardware = new DalHardware();
                flag = dalHardware.AddHardWare(hardinfo2);
                // The log write runs only after AddHardWare returned without throwing, and its own
                // outcome is ignored; the returned flag reflects only the record insert.
                dalHardware.AddHardWareLog(hardinfo2);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            return flag;
        }

        /// <summary>
        /// Returns the GUID stored for the current softid, branch, terminal and operator
        /// combination, appending a new entry when none matches, and writes the whole list back to
        /// hardinfo.json on every call, even when an existing entry was found.
        /// </summary>
        private static string GetGuid()
        {
            string str = string.Empty;
            try
            {
                List<hardinfobase> list = new List<hardinfobase>();
                string text = System.IO.Path.Combine(Xml.AppPath, "hardinfo.json");
                if (System.IO.File.Exists(text))
                {
                    string text2 = System.IO.File.ReadAllText(text);
                    // A file that is empty or whitespace only is treated as holding no entries, so
                    // it is rewritten with just the current combination.
                    text2 = string.IsNullOrEmpty(text2) ? "" : text2.Trim();
                    if (text2 == "")
                    {
                        str = Guid.NewGuid().ToString();
                        list.Add(new hardinfobase
                        {
                            softid = SysPara.softid,
                            branch_no = SysPara.BranchNo,
                            guid = str,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId
                        });
                    }
                    else
                    {
                        try
                        {
                            // If the JSON cannot be parsed, the catch below runs with list still
                            // empty, so only the new entry is written and the file's previous
                            // entries are dropped.
                            list = JsonHelp.ToObject<List<hardinfobase>>(text2);
                            if (list?.Count > 0)
                            {
                                // An entry matches only when all four identifiers are equal; a
                                // change to any one of them, such as another operator on the same
                                // terminal, produces a separate entry with its own GUID.
                                hardinfobase hardinfobase = list.Find((hardinfobase p) => p.softid == SysPara.softid && p.branch_no == SysPara.BranchNo && p.jh_no == SysPara.Jh && p.oper_id == SysPara.operId);
                                if (hardinfobase == null)
                                {
                                    str = Guid.NewGuid().ToString();
                                    list.Add(new hardinfobase
                                    {
                                        softid = SysPara.softid,
                                        branch_no = SysPara.BranchNo,
                                        guid = str,
                                        jh_no = SysPara.Jh,
                                        oper_id = SysPara.operId
                                    });
                                }
                                else
                                {
                                    str = hardinfobase.guid;
                                }
                            }
                            else
                            {
                                str = Guid.NewGuid().ToString();
                                list.Add(new hardinfobase
                                {
                                    softid = SysPara.softid,
                                    branch_no = SysPara.BranchNo,
                                    guid = str,
                                    jh_no = SysPara.Jh,
                                    oper_id = SysPara.operId
                                });
                            }
                        }
                        catch
                        {
                            str = Guid.NewGuid().ToString();
                            list.Add(new hardinfobase
                            {
                                softid = SysPara.softid,
                                branch_no = SysPara.BranchNo,
                                guid = str,
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId
                            });
                        }
                    }
                }
                else
                {
                    str = Guid.NewGuid().ToString();
                    list.Add(new hardinfobase
                    {
                        softid = SysPara.softid,
                        branch_no = SysPara.BranchNo,
                        guid = str,
                        jh_no = SysPara.Jh,
                        oper_id = SysPara.operId
                    });
                }

                // Runs for every path through the method, so the file is created when missing and
                // always ends up holding the current combination.
                System.IO.File.WriteAllText(text, JsonHelp.ToString(list));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            // When an exception escapes, str still holds whatever had been assigned before the
            // failure.
            return str;
        }

        /// <summary>
        /// Every value is read from HardwareEx before a hardinfo is created, so a failure during
        /// any reading leaves result null rather than returning a partly filled object.
        /// </summary>
        public static hardinfo GetHardInfo()
        {
            hardinfo result = null;
            HardwareEx hardwareEx = new HardwareEx();
            try
            {
                string cPUName = HardwareEx.GetCPUName();
                long sysFreeSpace = GetSysFreeSpace();
                long appFreeSpace = GetAppFreeSpace();
                string oSVersion = HardwareEx.Get_OSVersion();
                string computerName = hardwareEx.GetComputerName();
                string text = hardwareEx.GetTotalPhysicalMemory();
                long result2 = 0L;
                // A numeric memory value is divided by 1024 twice with integer division and
                // suffixed; for example 8589934592 becomes "8192M". Text that does not parse is
                // stored unchanged.
                if (long.TryParse(text, out result2))
                {
                    text = (result2 / 1024 / 1024).ToString() + "M";
                }

                string systemType = hardwareEx.GetSystemType();
                string userName = hardwareEx.GetUserName();
                string diskId = hardwareEx.GetDiskId();
                string iPAddress = hardwareEx.GetIPAddress();
                string macAddress = hardwareEx.GetMacAddress();
                // The last write time of the running executable file is what ends up in
                // compile_date.
                DateTime lastWriteTime = System.IO.File.GetLastWriteTime(CurProc.ExeName);
                string localVer = Utils.GetLocalVer();
                string boardName = HardwareEx.GetBoardName();
                result = new hardinfo();
                result.item_id = Utils.ToIntEx(SysPara.Trade);
                result.device_type = "PC";
                result.computername = computerName;
                result.memory = text;
                result.systype = systemType;
                result.user_name = userName;
                result.diskid = diskId;
                result.ip = iPAddress;
                result.mac = macAddress;
                result.winver = oSVersion;
                result.appver = localVer;
                result.sysfreespace = sysFreeSpace;
                result.freespace = appFreeSpace;
                result.cpu = cPUName;
                result.board = boardName;
                // oper_date is the local time at which the snapshot was taken.
                result.oper_date = DateTime.Now;
                result.compile_date = lastWriteTime;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            return result;
        }

        /// <summary>
        /// HardwareEx reports problems through the ref message rather than by throwing. A non-blank
        /// message is turned into an exception so that it gets logged, but text already holds
        /// whatever WinDrive returned, and that value is still returned.
        /// </summary>
        public static string GetSystemDrive()
        {
            string text = string.Empty;
            try
            {
                string text2 = string.Empty;
                text = HardwareEx.WinDrive(ref text2);
                if (!string.IsNullOrEmpty(text2) && !(text2.Trim() == ""))
                {
                    throw new Exception("获取系统盘失败，原因：" + text2);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            return text;
        }

        /// <summary>
        /// A blank drive name skips the query and leaves 0.
        /// </summary>
        public static long GetSysFreeSpace()
        {
            long result = 0L;
            try
            {
                string text = GetSystemDrive();
                text = (string.IsNullOrEmpty(text) ? "" : text.Trim());
                if (text != "")
                {
                    string text2 = string.Empty;
                    long freeSpace = HardwareEx.GetFreeSpace(text, ref text2);
                    // The error check comes before result is assigned, so a reported error returns
                    // 0.
                    if (!string.IsNullOrEmpty(text2) && !(text2.Trim() == ""))
                    {
                        throw new Exception("获取系统盘剩余空闲空间失败，原因：" + text2);
                    }

                    // Bytes to whole megabytes by integer division; for example 5368709120 bytes
                    // gives 5120.
                    result = freeSpace / 1024 / 1024;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the drive letter of Xml.AppPath, using the same ref-message error handling as
        /// GetSystemDrive.
        /// </summary>
        public static string GetAppDrive()
        {
            string text = string.Empty;
            try
            {
                string text2 = string.Empty;
                text = HardwareEx.GetDriveLetterFromPath(Xml.AppPath, ref text2);
                if (!string.IsNullOrEmpty(text2) && !(text2.Trim() == ""))
                {
                    throw new Exception("获取程序所在盘失败，原因：" + text2);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            return text;
        }

        /// <summary>
        /// Same steps as GetSysFreeSpace, but for the drive that holds the application path.
        /// </summary>
        public static long GetAppFreeSpace()
        {
            long result = 0L;
            try
            {
                string text = GetAppDrive();
                text = (string.IsNullOrEmpty(text) ? "" : text.Trim());
                if (text != "")
                {
                    string text2 = string.Empty;
                    long freeSpace = HardwareEx.GetFreeSpace(text, ref text2);
                    if (!string.IsNullOrEmpty(text2) && !(text2.Trim() == ""))
                    {
                        throw new Exception("获取程序所在盘剩余空闲空间失败，原因：" + text2);
                    }

                    result = freeSpace / 1024 / 1024;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHardware), ex);
            }

            return result;
        }
    }
}
