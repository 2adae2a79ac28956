/*
 * Builds from a hardinfo by copying computername, user_name, ip and winver; later property changes
 * on either object do not reach the other.
 */
namespace MILELOR.Cloud.POS.Model
{
  public  class sw_setModel
    {
        /// <summary>
        /// The hardinfo argument must not be null, or reading its first field throws
        /// NullReferenceException.
        /// </summary>
        public sw_setModel(hardinfo hardinfo)
        {
             computername = hardinfo.computername;
              user_name = hardinfo.user_name;
             ip = hardinfo.ip;
             winver = hardinfo.winver;
         }

        /// <summary>
        /// 计算机名
        /// </summary>
        public string computername { get;  set; }
        /// <summary>
        /// 机器用户名
        /// </summary>
        public string user_name { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        /// 系统版本
        /// </summary>
        public string winver { get; set; }

        
    }
}
