/*
 * Describes a software update: UpdateObj holds a main version string, a second version string and
 * a list of UpDateFiles entries, each naming one file and its version.
 */
using System.Collections.Generic;

//用来作为升级软件用
namespace MILELOR.Printer.Model
{
    /// <summary>
    /// One file entry; name and version are free strings, and nothing here parses or compares
    /// versions.
    /// </summary>
    public class UpDateFiles
    {
        private string _sFilename;
        public string sFilename
        {
            get { return _sFilename; }
            set { this._sFilename = value; }
        }
        private string _sVer;
        public string sVer
        {
            get { return _sVer; }
            set { this._sVer = value; }
        }
    }
    public class UpdateObj
    {
        /// <summary>
        /// 版本号
        /// </summary>
        private string _sMainVer;
        public string sMainVer
        {
            get { return _sMainVer; }
            set { this._sMainVer = value; }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        private string _sUpSoftVer;
        public string sUpSoftVer
        {
            get { return _sUpSoftVer; }
            set { this._sUpSoftVer = value; }
        }
        /// <summary>
        /// 存放所有文件
        /// </summary>
        private List<UpDateFiles> _ListFiles;
        /// <summary>
        /// ListFiles is null until assigned; no list is created for it here.
        /// </summary>
        public List<UpDateFiles> ListFiles
        {
            get { return _ListFiles; }
            set { this._ListFiles = value; }
        }
    }
}
