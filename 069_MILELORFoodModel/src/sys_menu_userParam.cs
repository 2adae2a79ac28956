/*
 * Request parameters that tie a menu id, name and module to a display flag, an operator and a
 * module name. Every string starts null, softid is read from SysParam when the object is built,
 * and the paging fields come from IParam.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_menu_userParam
    /// </summary>
    public class sys_menu_userParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 
        /// </summary>
        public string menu_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string menu_name { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string menu_module { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string display_flag { get; set; }
    
      
      
        /// <summary>
        /// 
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string module_name { get; set; }
    }
}
