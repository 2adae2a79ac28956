/*
 * Role request with role_id, role_name and pos_grant on top of the IParam paging fields; role_id
 * is a non-nullable int, so it reads 0 when unset.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_roleParam
    /// </summary>
    public class sys_roleParam : IParam
    {
        public int softid { set; get; } = SysParam.softId;
        /// <summary>
        /// 
        /// </summary>
        public int role_id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string role_name { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string pos_grant { get; set; }
      
    }

   
}
