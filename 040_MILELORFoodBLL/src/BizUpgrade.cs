/*
 * Holds a fixed version constant and a method that returns a separate fixed version string, with
 * nothing computed.
 */
using System;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Windows.Forms;

using MILELOR.Food.DAL;
using MILELOR.Utility;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 升级文件
    /// </summary>
    public class BizUpgrade
    {
        public const string localVer = "20160725.01";
        public String GetLocalDbVer()
        {
            return "20160724.01";
        }

    }
}
