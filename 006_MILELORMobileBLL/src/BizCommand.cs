/*
 * Works out which product edition the server is running by looking for marker substrings in the
 * lowercased ipAddr of the server config, and uses that edition to build business-logic objects by
 * reflection. SoftID turns the marker into a numeric id, and GetSysVer turns the same markers,
 * checked in the same order, into a SysVer value. Create puts that value in as a namespace segment
 * of a type name inside the MILELOR.Mobile.BLL assembly. CreateObject then loads the type, keyed
 * by its full name in DataCache, so later requests for the same name are served from the cache.
 */
using System;
using System.Reflection;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 版本选择器
    /// </summary>
    public class BizCommand
    {
        #region 返回版本静态类
        /// <summary>
        /// 软件编号
        /// </summary>
        /// <returns></returns>
        public static int SoftID()
        {
            // The starting value is overwritten by every branch, so it never survives to the
            // return.
            int softId = -2;
            #region 品优派系列-四张表系统
            // GetServerCfg is called again for each test. A marker may appear anywhere in the
            // lowercased name and the first matching branch wins. For example, "db_BWShopFZ_01"
            // becomes "db_bwshopfz_01", which does not contain "bwshop_" because the underscore
            // must follow "bwshop" directly. It does contain "bwshopfz_", so the result is -5.
            if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9ksyv10_") > -1)
                softId = -2;
            #endregion

            #region 商行一二家系列
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshop_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopsy_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunsy_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopzy_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopgs_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyungs_") > -1)
                softId = -4;
            #endregion
            #region 新作pos系列
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwposwit_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunposwit_") > -1 )
                softId = -7;
            #endregion
            #region 马云云轻巧系列
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopfz_") > -1
                    || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopmy_") > -1
           || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunfz_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunmy_") > -1)
                softId = -5;
            #endregion
            #region 宠物轻巧版//餐饮轻巧版//电影轻巧版//服装轻巧版//河边菜轻巧版//理发轻巧版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kbzpro_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwsyv7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwsyv9_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwhbz7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwhzpz7_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwlyz7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwmyz7_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwnzz7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwpetz7_") > -1)
                softId = -3;
            #endregion
            #region 服装云升级版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kfzpro_") > -1)
                softId = -31;
            #endregion
            #region 药店云升级版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kyypro_") > -1)
                softId = -32;
            #endregion
            #region 商城定制版：商品明细定制版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopmall_") > -1)
                softId = -8;
            #endregion
            #region 进销存
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwerp_") > -1)
                softId = -6;
            #endregion
            else
                softId = 3;

            // Only the fallback gives a positive id (3). Every recognised marker yields a negative
            // one, and -2 comes only from the "bw9ksyv10_" branch.
            return softId;
        }
        /// <summary>
        /// 系统版本
        /// </summary>
        /// <returns></returns>
        private static SysVer GetSysVer()
        {
            // Unlike SoftID, the first branch and the fallback give the same edition, so a name
            // with no known marker resolves to V10SY (标准版_10014).
            SysVer softId = SysVer.V10SY;
              // The markers and their order mirror SoftID branch for branch, so a name picks
              // matching results in both. For example, "bwerp_" gives -6 there and ERP here.
              // Adding or reordering a marker in one method without the other would make the two
              // disagree.
              if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9ksyv10_") > -1)
                softId = SysVer.V10SY;
            #region 商行一二家系列
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshop_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopsy_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunsy_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopzy_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopgs_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyungs_") > -1)
                softId = SysVer.ZM;
            #endregion
            #region 新作pos系列
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwposwit_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunposwit_") > -1)
                softId = SysVer.ZY;
            #endregion
            #region 马云云轻巧系列
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopfz_") > -1
                  || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopmy_") > -1
           || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunfz_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunmy_") > -1)
                softId = SysVer.ELNELIX;
            #endregion
            #region 宠物轻巧版//餐饮轻巧版//电影轻巧版//服装轻巧版//河边菜轻巧版//理发轻巧版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kbzpro_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwsyv7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwsyv9_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwhbz7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwhzpz7_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwlyz7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwmyz7_") > -1
                || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwnzz7_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwpetz7_") > -1)
            {
                // Every product in this group, whatever its marker, maps to the single edition
                // BRATERA (零售宠物轻巧版).
                softId = SysVer.BRATERA;
            }
            #endregion
            #region 服装云升级版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kfzpro_") > -1)
                softId = SysVer.SOLNERIA;
            #endregion
            #region 药店云升级版
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kyypro_") > -1)
                softId = SysVer.V6YY;
            #endregion
            #region 商城云定制版：商品明细定制版，可订货
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopmall_") > -1)
                softId = SysVer.ZD;
            #endregion
            #region 进销存
            else if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwerp_") > -1)
                softId = SysVer.ERP;
            #endregion
            else
                softId = SysVer.V10SY;

            // The value's name, not its number, becomes a namespace segment in Create, so renaming
            // an enum member changes which class is loaded.
            return softId;
        }
        /// <summary>
        /// 通过反射动态生成对象实例
        /// </summary>
        /// <param name="AssemblyPath">程序集名称，也是命名空间名称</param>
        /// <param name="ClassNamespace">类名称，需要包含完整的命名空间</param>
        /// <returns>对应的具体类型实例化后的对象，当时用的是时候，可以转换为对应的接口类型</returns>
        private static object CreateObject(string AssemblyPath, string ClassNamespace)
        {
            // The full type name is the cache key, so a non-null cached object is handed back
            // without loading the assembly or creating a new instance.
            object objType = DataCache.GetCache(ClassNamespace);
            // Loading is attempted only when the cache yields null, so a name that previously
            // produced nothing is tried again on each call.
            if (objType == null)
            {
                // Any exception from loading or construction is swallowed and the method returns
                // null, so callers must check the result before casting it to an interface.
                try
                {
                    // CreateInstance needs the full type name and a public parameterless
                    // constructor. If the type is not found in the assembly it returns null rather
                    // than throwing.
                    objType = Assembly.Load(AssemblyPath).CreateInstance(ClassNamespace);
                    // The cached object goes into DataCache under the type name, not the short
                    // class name, so the same class under different editions is cached separately.
                    DataCache.SetCache(ClassNamespace, objType);
                }
                catch
                { }
            }
            // The result is either the cached object, a newly created one, or null.
            return objType;
        }

        /// <summary>
        /// 创建对应系统下的反射类型，必须与对应DALFactory 和 DAL下一样的目录结果
        /// </summary>
        /// <param name="strClass"></param>
        /// <returns></returns>
        public static object Create(string strClass)
        {
            // The assembly name also serves as the root namespace, so the target class must sit
            // under MILELOR.Mobile.BLL.<edition> in this same assembly.
            string AssemblyPath = "MILELOR.Mobile.BLL";
            // Example: with edition ZY (连锁版_威特) and strClass "Order", the name becomes
            // "MILELOR.Mobile.BLL.ZY.Order".
            string ClassNamespace = AssemblyPath + "." + GetSysVer() + "." + strClass;
            // This returns null when the edition has no class with that name, because there is no
            // fallback to another edition's namespace.
            object objType = CreateObject(AssemblyPath, ClassNamespace);
            return objType;
        }
        #endregion

    }
}
