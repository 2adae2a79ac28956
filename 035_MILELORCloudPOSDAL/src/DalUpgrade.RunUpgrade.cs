/*
 * Upgrades the schema of the local download and upload SQLite databases by running versioned SQL
 * scripts. The current version is read from the sys_param row with sys_id '1015' and softid '0'
 * and compared with the highest version in the script list. When they differ, DoUpdata runs every
 * script whose version is numerically above the stored one, then saves the new highest version.
 * UpdataDown upgrades only the download database; UpdataLocalDb upgrades download and then upload.
 * Errors in both public methods are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据库升级类
    /// </summary>
    public partial class DalUpgrade
    {
        #region 下载表数据库的升级
        /// <summary>
        ///下载表数据库的升级
        /// </summary>
        public void UpdataDown()
        {
            try
            {
                string sver = string.Empty;
                sver = GetDbVer(DbOperate.download);//downloadsubv
                string newver = GetDownLst().Max(p => p.ver);//最大版本
                // The check is plain string inequality, so any difference, not only an older
                // stored version, triggers DoUpdata; DoUpdata itself then runs only scripts with a
                // higher numeric version.
                if (sver != newver)
                    DoUpdata(DbOperate.download, sver);            
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalUpgrade), ex);
             
            }
        }
        #endregion

        #region 更新表数据库的升级
        /// <summary>
        ///更新表数据库的升级
        /// </summary>
        public void UpdataLocalDb()
        {
            // Both upgrades share one try, so an exception during the download upgrade skips the
            // upload upgrade.
            try
            {
                #region 下载表的升级
                string sver = string.Empty;
                sver = GetDbVer(DbOperate.download);//downloadsubv
                string newver = GetDownLst().Max(p => p.ver);//最大版本
                if (sver != newver)
                    DoUpdata(DbOperate.download, sver);
                #endregion

                #region 更新表的升级
                sver = string.Empty;
                sver = GetDbVer(DbOperate.upload);//uploadsubv
                newver = GetUpLst().Max(p => p.ver);//最大版本
                if (sver != newver)
                    DoUpdata(DbOperate.upload, sver);
                #endregion
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(DalUpgrade), ex);
            
            }
        }
        #endregion

        private string ver = string.Empty;

        #region 升级
        /// <summary>下载或者更新表数据库升级</summary>
        /// <param name="dbOperate">下载表或者更新</param>
        private void DoUpdata(DbOperate dbOperate, string localver)
        {
            DalSysParam dalSysparam = new DalSysParam();
            string newver = string.Empty;
            List<bi_upsql> newlst = new List<bi_upsql>();            
            // The helper comes from DBProxy and is not disposed here.
            DbHelperSQLite db = (dbOperate == DbOperate.download) ? DBProxy.Down : DBProxy.Up;
            switch (dbOperate)
            {
                case DbOperate.download: //下载数据库的升级
                    {
                        var dbLst = GetDownLst();
                        newver = dbLst.Max(p => p.ver);

                        // Scripts are picked by numeric version, for example a stored 20.1 selects
                        // scripts 20.2 and 21.0 but not 20.1.
                        var q = from p in dbLst
                                where (Utils.ToDecimal(p.ver) - Utils.ToDecimal(localver)) > 0
                                select p;

                        // This delete runs once, before the scripts, and only when the list holds
                        // a version inside the fixed range that is also below the stored version.
                        if (dbLst.Find(p => Utils.ToDecimal(p.ver) >= 20250219.1m && Utils.ToDecimal(p.ver) < Utils.ToDecimal(localver) && Utils.ToDecimal(p.ver) < 20251014.01m) != null)
                        {
                            db.ExecuteNonQuery("delete from bw_tab_fielddesc where table_name='pos_detail' and field_name='unit_factor';");
                        }

                        foreach (var item in q)
                        {
                            newlst.Add(new bi_upsql(item.sql, item.ver));
                        }
                        break;
                    }
                case DbOperate.upload:
                    {
                        newver = GetUpLst().Max(p => p.ver);

                        var q = from p in GetUpLst()
                                where (Utils.ToDecimal(p.ver) - Utils.ToDecimal(localver)) > 0
                                select p;

                        foreach (var item in q)
                        {
                            newlst.Add(new bi_upsql(item.sql, item.ver));
                        }

                        break;
                    }
            }
            // Each script runs on its own; a failing one is logged and skipped and the loop goes
            // on with the next.
            foreach (bi_upsql item in newlst)
            {
                try
                {
                   
                    db.ExecuteNonQuery(item.sql);
                   
                }
                catch (Exception ex)
                {
                    Log.Error("升级数据库报错：" + ex.Message + "，sql：" + item.sql + ",ver:" + item.ver, null);
                }
            }

            // Writes the highest listed version to the sys_id 1015, softid 0 row that GetDbVer
            // reads, so the next comparison in the public methods sees no difference; this happens
            // whether or not every script succeeded.
            dalSysparam.SaveValue(new Sys_systemParam { softid = 0, sys_id = "1015", sys_value = newver }, Utils.ToStringEx(dbOperate));
        }
        #endregion

        #region 获取版本号
        /// <summary>获取作用的的数据库版本</summary>
        /// <param name="dbOper">选择类型</param>
        /// <returns>返回数据库版本号</returns>
        private string GetDbVer(DbOperate dbOper)
        {
            string sver = string.Empty;
            try
            {
                DbHelperSQLite db = dbOper == DbOperate.download ? DBProxy.Down : DBProxy.Up;
                // On any error the version stays empty, and the callers then compare the empty
                // string with the highest listed version.
                sver = Utils.ToStringEx(db.GetSingle(@"select sys_value from sys_param where sys_id='1015' and softid='0'"));

                if (sver == "20280827.01")  //因为太大、升级不生效，所以改为20250827.01
                    sver = "20250827.01";

                if (sver == "20280826.01")  //因为太大、升级不生效，所以改为20250826.01
                    sver = "20250826.01";
            }
            catch (Exception ex)
            {
                Log.Error("获取版本失败", ex);
            }
            return sver;
        }
        #endregion
    }
}
