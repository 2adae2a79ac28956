/*
 * Pairs a role_id with a menu_id and a menu_grant string. role_id reads 0 when unset, and softid
 * comes from SysParam at construction.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_rolegrantParam
    /// </summary>
    public class sys_rolegrantParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 
        /// </summary>
        public int role_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string menu_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string menu_grant { get; set; }
    }
}
