using System.Data.SqlClient;
using System.Web;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAuthorityManagement
    {
        /// <summary>
        /// 查询菜单里操作类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectOperTypeList(SelectTypeParam param);
        /// <summary>
        /// 查询菜单集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectMenuList(SelectParam param);
        /// <summary>
        /// 查询操作员权限组对菜单类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectOperMenuList(GetOperMenuParam param);
        /// <summary>
        /// 新增修改操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result UpdateOperGrant(YdOperGrantParam param);
        /// <summary>
        /// 删除操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result DeleteOperGrant(YdOperGrantParam param);
        /// <summary>
        /// 修改员工的权限组别类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result UpdateOperator(YdOperatorParam param);
        /// <summary>
        /// 查询操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectOperatorType(SelectTypeParam param);
        /// <summary>
        /// 新增修改权限组别
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result UpdateOperatorType(YdOperatorTypeParam param);
        /// <summary>
        /// 初始化PC端已建权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result InsertOperatorType(YdOperatorTypeParam param);
        /// <summary>
        /// 删除操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result DelOperatorType(YdOperatorTypeParam param);
    }
}
