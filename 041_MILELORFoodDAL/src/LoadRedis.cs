/*
 * Copies restaurant master data (code tables, branches, sales areas, table types, tables,
 * printers, print styles, categories, unit and discount prices, items, item details, operators,
 * allow-nothing items and sizes) from the data layer into Redis, and reads it back for callers.
 * The constructors settle the company id, branch, Redis host and port, and push host and port into
 * the static RedisHelper that every later call goes through. LoadData refreshes each table in a
 * fixed order, because several loaders stamp display names onto rows from tables cached before
 * them. For each table a Get_ method returns the whole cached list, a Search overload filters it,
 * and name helpers look up one row by its key, either in a list the caller already holds or
 * through a fresh Redis read.
 */
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Holds only four configuration values; the cached data itself lives in Redis behind
    /// RedisHelper. Every public method catches its own exceptions and logs them through
    /// Log.WriteLog, so callers get empty strings, empty lists, false or null instead of
    /// exceptions.
    /// </summary>
    public class LoadRedis : IDisposable
    {
       /// <summary>
       /// Company id passed to every data-layer query; -1 means not yet resolved, and the
       /// parameterless constructor resolves it only while it still holds that value.
       /// </summary>
       public int Softid { get; private set; } = -1;
       /// <summary>
       /// Branch key passed to the branch-scoped loaders (printers, unit prices, allow-nothing
       /// items) and used with Softid to look up the Redis host and port.
       /// </summary>
       public string Branch_jg { get; private set; } = string.Empty;

       /// <summary>
       /// Redis host name or address; an empty value makes the parameterless constructor read it
       /// from settings and fall back to 127.0.0.1.
       /// </summary>
       public string Host { get; private set; } = string.Empty;

       /// <summary>
       /// Redis port; -1 makes the parameterless constructor read it from settings and fall back to
       /// 6379.
       /// </summary>
       public int Port { get; private set; } = -1;

       /// <summary>
       /// Takes every value from the caller and reads no settings, so it suits a caller that
       /// already knows the company, branch and Redis endpoint.
       /// </summary>
       public LoadRedis(int _softid, string _branch_jg, string _host,int _port)
       {
           Softid = _softid;
           Branch_jg = _branch_jg;
           Host = _host;
           Port = _port;
           // RedisHelper is addressed through its type name, so Host and Port are shared by every
           // instance; the most recently constructed LoadRedis decides which Redis server all
           // later calls use.
           RedisHelper.Host = Host;
           RedisHelper.Port = Port;
       }

      /// <summary>
      /// Resolves every value from system settings. The property initializers run before this body,
      /// so on a new object Softid is -1, Branch_jg and Host are empty and Port is -1, and each of
      /// the four blocks below runs. Any failure is logged and leaves the remaining values at their
      /// defaults, and RedisHelper keeps whatever endpoint it held before.
      /// </summary>
      public LoadRedis()
      {
          try
          {
              // One DalSystem instance serves all four lookups; the host and port lookups depend
              // on the Softid and Branch_jg resolved first, so the blocks must keep this order.
              DalSystem sysDal = new DalSystem();
              // Always true on a new object, given the -1 initializer.
              if (Softid == -1)
              {
                  // Reads the stored setting under key "1006" at level 0.
                  string str = sysDal.GetValue(0, "1006");
                  int res = 0;
                  // A value that already parses as an integer is used as stored; anything else
                  // goes through IOEDString.Out with the key string before conversion.
                  if (!int.TryParse(str, out res))
                  {
                      str = IOEDString.Out(str, "YOUR_SOFTID_KEY");
                  }
                  // ToIntEx turns the resulting text into the id; for example a stored "123"
                  // passes TryParse, skips Out and gives Softid 123.
                  Softid = str.ToIntEx();
                  Log.WriteDebug($"Redis中的企业ID：{Softid}");
              }
              // The Trim test also treats a value of only spaces as missing.
              if (string.IsNullOrEmpty(Branch_jg) || Branch_jg.Trim() == "")
              {
                  // Reads the setting under key "1015"; the branch is kept as text after this
                  // step.
                  string str = sysDal.GetValue(0, "1015");
                  int res = 0;
                  // Same rule as for the company id: only text that does not parse as an integer
                  // is passed through IOEDString.Out, and res itself is not used afterwards.
                  if (!int.TryParse(str, out res))
                  {
                      str = IOEDString.Out(str, "YOUR_BRANCH_KEY");
                  }
                  // Unlike Softid, the branch stays a string, so leading zeros in a stored value
                  // such as "001" survive.
                  Branch_jg = str;
                  Log.WriteDebug("Redis中的门店：" + str);
              }
              // Runs after Softid and Branch_jg are set, because the host is looked up per company
              // and branch.
              if (string.IsNullOrEmpty(Host) || Host.Trim() == "")
              {
                  // GetModel returns an object; Utils.ToStringEx turns it into text before the
                  // emptiness test.
                  object val = sysDal.GetModel(Softid, Branch_jg, "redisip");
                  Host = Utils.ToStringEx(val);
                  // An empty or blank setting falls back to the local machine.
                  if (string.IsNullOrEmpty(Host) || Host.Trim() == "")
                  {
                      Host = "127.0.0.1";
                  }
                  Log.WriteDebug("Redis的IP：" + Host);
              }
              // Port resolution mirrors the host: look up per company and branch, then fall back.
              if (Port == -1)
              {
                  // The setting comes back as an object, so it is converted with ToIntEx below.
                  object val = sysDal.GetModel(Softid, Branch_jg, "redisport");
                  Port = val.ToIntEx();
                  // A missing setting or one that converts to 0 falls back to 6379; for example a
                  // stored "6380" gives 6380, while null or text that ToIntEx turns into 0 gives
                  // 6379.
                  if (val == null || Port == 0)
                  {
                      Port = 6379;
                  }
                  Log.WriteDebug($"Redis的Port：{Port}");
              }
              // Only reached when every step above succeeded; an exception earlier skips this and
              // RedisHelper keeps its previous endpoint.
              RedisHelper.Host = Host;
              RedisHelper.Port = Port;
          }
          catch (Exception e)
          {
              // The constructor never throws; a failure only shows in the log and in properties
              // left at their defaults.
              Log.WriteLog(GetType(), e);
          }
      }

        /// <summary>
        /// Each access builds a new ManagerBase, so every loader call such as Manager.SectInfo
        /// works on a fresh manager object.
        /// </summary>
        protected IManagerBase Manager
        {
            get { return new ManagerBase(); }
        }

        /// <summary>
        /// Refreshes every cached table and then marks the cache as loaded.
        /// </summary>
        public void LoadData()
        {
            try
            {
                // Each Load_ method catches and logs its own exceptions, so one failing table does
                // not stop the ones after it.
                Load_Sect(Softid);
                // Branches must be cached before sales areas, table types, tables and operators,
                // because those loaders read branch names back from Redis through Get_Branch.
                Load_Branch(Softid); 
                Load_SaleArea(Softid);
                Load_DeskroomType(Softid);
                // Tables come after table types and sales areas, because Load_Deskroom reads both
                // from Redis to fill drtype_name and salearea_name.
                Load_Deskroom(Softid);
                Load_cbinfo(Softid,Branch_jg);
                Load_CbStyle(Softid);
                // Categories must be cached before items, because Load_item copies cls_name from
                // the cached category list.
                Load_cls(Softid);
                Load_Distprc(Softid,Branch_jg);
                // Relies on Load_cls having run; otherwise every item's cls_name becomes an empty
                // string.
                Load_item(Softid);
                Load_itemcs_detail(Softid);
                // Runs after Load_Branch so operators get their branch_name.
                Load_SysOper(Softid);
                Load_Itemnothing(Softid,Branch_jg);
                Load_Size(Softid);
                
            }
            catch (Exception e)
            {
                // Because every loader handles its own exceptions, this catch only sees failures
                // raised outside them.
                Log.WriteLog(GetType(), e);
            }
            // Set after the try/catch, so the flag turns true even when some or all tables failed
            // to load.
            StaticModel.IsLoadRedis = true;
        }

        /// <summary>
        /// 加载编码信息
        /// </summary>
        public void Load_Sect(int softid)
        {
            // Every Load_ method follows this pattern: drop the cached set if Redis returns one,
            // fetch fresh rows for the company, and store them only when there is at least one
            // row.
            try
            {
                // The read is only used to decide whether a delete is needed; its content is not
                // used further.
                List<bi_sectinfoParam> list1 = RedisHelper.GetEntitys<bi_sectinfoParam>();
                // A null result is taken to mean nothing is cached for this type, so no delete is
                // sent.
                if (list1 != null)
                {
                    //删除
                    RedisHelper.DeleteEntity<bi_sectinfoParam>();
                }

                // Fresh rows come from the data layer, scoped by company id.
                List<bi_sectinfoParam> list = Manager.SectInfo.GetRedisData(softid);
                // The null-conditional gives null for a null list, and null > 0 is false, so a
                // null or empty result stores nothing; after the delete above the cache for this
                // type is then empty.
                if (list?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_sectinfoParam>(list);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取编码信息
        /// </summary>
        public List<bi_sectinfoParam> Get_Sect()
        {
            // Starts with an empty list so callers get an empty list, never null, when Redis has
            // nothing or the read throws.
            List<bi_sectinfoParam> list = new List<bi_sectinfoParam>();
            try
            {
                List<bi_sectinfoParam> list1 = RedisHelper.GetEntitys<bi_sectinfoParam>();
                // Every Get_ method has this shape: a non-null Redis result replaces the empty
                // default, otherwise the empty default is returned.
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取编码
        /// </summary>
        public IEnumerable<bi_sectinfoParam> Search(Func<bi_sectinfoParam, bool> DoSearch)
        {
            // Each Search overload passes the predicate to RedisHelper.SearchEntitys; the
            // overload, and so the cached type searched, is picked from the lambda's parameter
            // type, which is why callers write typed lambdas such as (bi_sectinfoParam p) => ....
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            // Unlike the Get_ methods, the Search overloads return null when the Redis call
            // throws, so callers must test for null.
            return null;
        }

        /// <summary>
        /// Looks up the name for a code in a list the caller already holds, so a loop can read the
        /// cache once and resolve many codes without a Redis call per row.
        /// </summary>
        public string Get_SectName(List<bi_sectinfoParam> lst, string sect_no)
        {
            string sect_name = string.Empty;
            try
            {
                // A null or empty list skips the lookup and yields an empty string.
                if (lst?.Count > 0)
                {
                  // Find returns the first row whose sect_no matches exactly; later duplicates are
                  // ignored.
                  var nextentity = lst.Find(p => p.sect_no == sect_no);
                  if (nextentity != null)
                  {
                      sect_name = nextentity.sect_name;
                  }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return sect_name;
        }

        /// <summary>
        /// Same lookup as the list overload but reads Redis through Search on every call, so it
        /// suits single lookups rather than loops.
        /// </summary>
        public string Get_SectName(string sect_no)
        {
            string sect_name = string.Empty;
            try
            {
                 // The typed lambda parameter selects the bi_sectinfoParam overload of Search.
                 var nexts = Search((bi_sectinfoParam p) => p.sect_no == sect_no);
                 // The null check covers the Search overload's null on failure; Count() and
                 // FirstOrDefault() then each walk the result.
                 if (nexts != null && nexts.Count() > 0)
                 {
                     // When several rows share the code, the first one returned by the search
                     // wins.
                     sect_name = nexts.FirstOrDefault().sect_name;
                 }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return sect_name;
        }

        /// <summary>
        /// 加载门店信息
        /// </summary>
        public void Load_Branch(int softid)
        {
            // Same refresh pattern as Load_Sect, scoped by company only; branch rows carry no
            // derived names.
            try
            {
                // Only its null-ness is used, to decide whether to delete.
                List<bi_branchParam> list = RedisHelper.GetEntitys<bi_branchParam>();
                if (list != null)
                {
                     RedisHelper.DeleteEntity<bi_branchParam>();
                }
                // Fetched after the delete, so a failure here leaves the branch cache empty.
                List<bi_branchParam> list1 = Manager.Branch.GetRedisData(softid);
                // A null or empty result leaves Redis without branches, and later loaders then
                // stamp empty branch names.
                if (list1?.Count>0)
                {
                    RedisHelper.StoreEntity<bi_branchParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        public List<bi_branchParam> Get_Branch()
        {
            List<bi_branchParam> list = new List<bi_branchParam>();
            try
            {
                List<bi_branchParam> list1 = RedisHelper.GetEntitys<bi_branchParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取门店信息
        /// </summary>
        public IEnumerable<bi_branchParam> Search(Func<bi_branchParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// Matches against branch_no; callers pass the branch_jg of sales areas, table types and
        /// tables or the branch_no of operators, so those values must use the same codes as
        /// branch_no.
        /// </summary>
        public string Get_BranchName(List<bi_branchParam> lst, string branch_jg)
        {
            string brancheName = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.branch_no == branch_jg);
                    if (nextentity != null)
                    {
                        brancheName = nextentity.branch_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return brancheName;
        }

        /// <summary>
        /// Reads Redis on every call; returns an empty string when nothing matches or the search
        /// fails.
        /// </summary>
        public string Get_BranchName(string branch_jg)
        {
            string brancheName = string.Empty;
            try
            {
                var nexts = Search((bi_branchParam p) => p.branch_no == branch_jg);
                if (nexts != null && nexts.Count() > 0)
                {
                    brancheName = nexts.FirstOrDefault().branch_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return brancheName;
        }

        /// <summary>
        /// 加载营业区域
        /// </summary>
        public void Load_SaleArea(int softid)
        {
            try
            {
                // Same delete-then-store refresh as the other loaders.
                List<bi_saleareaParam> list = RedisHelper.GetEntitys<bi_saleareaParam>();
                if (list != null)
                {
                     RedisHelper.DeleteEntity<bi_saleareaParam>();
                }

                // Rows are enriched before storing, so readers of Get_SaleArea find branch_name
                // already set.
                List<bi_saleareaParam> list1 = Manager.SaleArea.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    // The branch list is read once before the loop; this depends on Load_Branch
                    // having already filled Redis.
                    List<bi_branchParam> lstbranch = Get_Branch();
                    foreach (var item in list1)
                    {
                        // An unknown branch_jg yields an empty branch_name rather than skipping
                        // the row.
                        item.branch_name = Get_BranchName(lstbranch, item.branch_jg);
                    }
                    RedisHelper.StoreEntity<bi_saleareaParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取营业区域
        /// </summary>
        public List<bi_saleareaParam> Get_SaleArea()
        {
            // Returns the cached sales areas with the branch_name stamped during Load_SaleArea.
            List<bi_saleareaParam> list = new List<bi_saleareaParam>();
            try
            {
                List<bi_saleareaParam> list1 = RedisHelper.GetEntitys<bi_saleareaParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// Returns the salearea_name of the first row with a matching salearea_no, or an empty
        /// string for no match or an empty list.
        /// </summary>
        public string Get_SaleAreaName(List<bi_saleareaParam> lst, string salearea_no)
        {
            string salearea_name = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.salearea_no == salearea_no);
                    if (nextentity != null)
                    {
                        salearea_name = nextentity.salearea_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return salearea_name;
        }

        /// <summary>
        /// Unlike the other single-code lookups, this one reads the whole cached list through
        /// Get_SaleArea and searches it in memory instead of calling Search.
        /// </summary>
        public string Get_SaleAreaName(string salearea_no)
        {
            string salearea_name = string.Empty;
            try
            {
                // Get_SaleArea never returns null, so the check below only filters an empty cache.
                List<bi_saleareaParam> lst = Get_SaleArea();
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.salearea_no == salearea_no);
                    if (nextentity != null)
                    {
                        salearea_name = nextentity.salearea_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return salearea_name;
        }

        /// <summary>
        /// 根据条件获取营业区域
        /// </summary>
        public IEnumerable<bi_saleareaParam> Search(Func<bi_saleareaParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return null;
        }

        /// <summary>
        /// 加载餐桌类型
        /// </summary>
        public void Load_DeskroomType(int softid)
        {
            try
            {
                // Same refresh pattern; table types are enriched with branch names like sales
                // areas.
                List<bi_deskroom_typeParam> list = RedisHelper.GetEntitys<bi_deskroom_typeParam>();
                if (list != null)
                {
                   RedisHelper.DeleteEntity<bi_deskroom_typeParam>();
                }

                // Rows come back scoped by company id only.
                List<bi_deskroom_typeParam> list1 = Manager.DeskRoomType.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    // Reads the branch list once; requires Load_Branch to have run first.
                    List<bi_branchParam> lstbranch = Get_Branch();
                    foreach (var item in list1)
                    {
                        item.branch_name = Get_BranchName(lstbranch, item.branch_jg);
                    }
                    RedisHelper.StoreEntity<bi_deskroom_typeParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取餐桌类型
        /// </summary>
        public List<bi_deskroom_typeParam> Get_DeskroomType()
        {
            List<bi_deskroom_typeParam> list = new List<bi_deskroom_typeParam>();
            try
            {
                List<bi_deskroom_typeParam> list1 = RedisHelper.GetEntitys<bi_deskroom_typeParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取餐桌类型
        /// </summary>
        public IEnumerable<bi_deskroom_typeParam> Search(Func<bi_deskroom_typeParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return null;
        }

        /// <summary>
        /// Returns the drtype_name of the first row with a matching drtype_no, or an empty string.
        /// </summary>
        public string Get_DrtypeName(List<bi_deskroom_typeParam> lst, string drtype_no)
        {
            string drtypeName = string.Empty;
            try
            {
                // This overload has no emptiness check: an empty list simply finds nothing, while
                // a null list makes Find throw, and the catch logs it and returns the empty
                // default.
                var nextentity = lst.Find(p => p.drtype_no == drtype_no);
                if (nextentity != null)
                {
                    drtypeName = nextentity.drtype_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return drtypeName;
        }

        /// <summary>
        /// Reads Redis through the bi_deskroom_typeParam Search overload on every call.
        /// </summary>
        public string Getdrtype_name(string drtype_no)
        {
            string drtypeName = string.Empty;
            try
            {
                var nexts = Search((bi_deskroom_typeParam p) => p.drtype_no == drtype_no);
                if (nexts != null && nexts.Count() > 0)
                {
                    drtypeName = nexts.FirstOrDefault().drtype_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return drtypeName;
        }

        /// <summary>
        /// 加载餐桌
        /// </summary>
        public void Load_Deskroom(int softid)
        {
            try
            {
                // Same refresh pattern; tables get three derived names before being stored.
                List<bi_deskroomParam> list = RedisHelper.GetEntitys<bi_deskroomParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_deskroomParam>();
                }

                // Table rows for the company, before enrichment.
                List<bi_deskroomParam> list1 = Manager.DeskRoom.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    // Each of the three lookup lists is read from Redis once, ahead of the loop,
                    // so the cost does not grow with the number of tables.
                    List<bi_branchParam> lstbranch = Get_Branch();
                    // Requires Load_DeskroomType to have run before this loader.
                    List<bi_deskroom_typeParam> lstdrtype = Get_DeskroomType();
                    List<bi_saleareaParam> lstsalearea = Get_SaleArea();
                    foreach (var item in list1)
                    {
                        // A code with no match in its lookup list leaves that name empty; the row
                        // is still stored.
                        item.branch_name = Get_BranchName(lstbranch, item.branch_jg);
                        item.drtype_name = Get_DrtypeName(lstdrtype, item.drtype_no);
                        item.salearea_name = Get_SaleAreaName(lstsalearea, item.salearea_no);
                    }
                    // Stored only when at least one table row came back.
                    RedisHelper.StoreEntity<bi_deskroomParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取餐桌
        /// </summary>
        public List<bi_deskroomParam> Get_Deskroom()
        {
            List<bi_deskroomParam> list = new List<bi_deskroomParam>();
            try
            {
                List<bi_deskroomParam> list1 = RedisHelper.GetEntitys<bi_deskroomParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取餐桌
        /// </summary>
        public IEnumerable<bi_deskroomParam> Search(Func<bi_deskroomParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// Returns the dr_name of the first row whose dr_no matches, or an empty string.
        /// </summary>
        public string Get_DeskroomName(List<bi_deskroomParam> lst, string dr_no)
        {
            string drName = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.dr_no == dr_no);
                    if (nextentity != null)
                    {
                        drName = nextentity.dr_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return drName;
        }

        /// <summary>
        /// Reads Redis through Search on every call; returns an empty string on no match or
        /// failure.
        /// </summary>
        public string Get_DeskroomName(string dr_no)
        {
            string drName = string.Empty;
            try
            {
                var nexts = Search((bi_deskroomParam p) => p.dr_no == dr_no);
                if (nexts != null && nexts.Count() > 0)
                {
                    drName = nexts.FirstOrDefault().dr_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return drName;
        }

        /// <summary>
        /// 加载打印机打印机
        /// </summary>
        public void Load_cbinfo(int softid, string branch_jg)
        {
            try
            {
                // Same refresh pattern, but this table is scoped by both company and branch.
                List<bi_cookroomParam> list = RedisHelper.GetEntitys<bi_cookroomParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_cookroomParam>();
                }

                // Only the branch passed in is fetched, so with LoadData the cache holds the
                // printer rows for Branch_jg alone.
                List<bi_cookroomParam> list1 = Manager.CbInfoManager.GetRedisData(softid, branch_jg);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_cookroomParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取打印机打印机
        /// </summary>
        public List<bi_cookroomParam> Get_Cbinfo(int softid, string branch_jg)
        {
            // Reads the whole cached printer list; the cache holds whatever Load_cbinfo stored.
            List<bi_cookroomParam> list = new List<bi_cookroomParam>();
            try
            {
                List<bi_cookroomParam> list1 = RedisHelper.GetEntitys<bi_cookroomParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取打印机
        /// </summary>
        public IEnumerable<bi_cookroomParam> Search(Func<bi_cookroomParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return null;
        }

        /// <summary>
        /// Returns the cb_name of the first row whose cb_no matches.
        /// </summary>
        public string Get_CbName(List<bi_cookroomParam> lst, string cb_no)
        {
            string cbName = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    // Because of the null-conditional, a non-empty list with no match returns null
                    // rather than an empty string; only a null or empty list keeps the empty
                    // default.
                    cbName = lst.Find(p => p.cb_no == cb_no)?.cb_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return cbName;
        }

        /// <summary>
        /// Reads Redis through the printer Search overload; returns an empty string on no match or
        /// failure.
        /// </summary>
        public string Get_CbName(string cb_no)
        {
            string cbName = string.Empty;
            try
            {
                var nexts = Search((bi_cookroomParam p) => p.cb_no == cb_no);
                if (nexts != null &&nexts.Count() > 0)
                {
                    cbName = nexts.FirstOrDefault().cb_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return cbName;
        }

        /// <summary>
        /// 加载出品样式
        /// </summary>
        public void Load_CbStyle(int softid)
        {
            try
            {
                // Same refresh pattern; print styles are stored as returned, with no derived
                // fields.
                List<bi_cbstyleParam> list = RedisHelper.GetEntitys<bi_cbstyleParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_cbstyleParam>();
                }

                // Rows are fetched by company id only.
                List<bi_cbstyleParam> list1 = Manager.CookStyle.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_cbstyleParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取出品样式
        /// </summary>
        public List<bi_cbstyleParam> Get_CbStyle()
        {
            List<bi_cbstyleParam> list = new List<bi_cbstyleParam>();
            try
            {
                List<bi_cbstyleParam> list1 = RedisHelper.GetEntitys<bi_cbstyleParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取出品样式
        /// </summary>
        public IEnumerable<bi_cbstyleParam> Search(Func<bi_cbstyleParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// 加载类别
        /// </summary>
        public void Load_cls(int softid)
        {
            try
            {
                // Same refresh pattern for categories, which later feed cls_name into items.
                List<bi_clsParam> list = RedisHelper.GetEntitys<bi_clsParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_clsParam>();
                }

                // Stored as returned; Load_item reads them back right after.
                List<bi_clsParam> list1 = Manager.ItemCls.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_clsParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取类别
        /// </summary>
        public List<bi_clsParam> Get_Cls()
        {
            List<bi_clsParam> list = new List<bi_clsParam>();
            try
            {
                List<bi_clsParam> list1 = RedisHelper.GetEntitys<bi_clsParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取类别
        /// </summary>
        public IEnumerable<bi_clsParam> Search(Func<bi_clsParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// Returns the cls_name of the first row whose cls_no matches, or an empty string.
        /// </summary>
        public string Get_ClsName(List<bi_clsParam> lst, string clsno)
        {
            string clsName = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.cls_no == clsno);
                    if (nextentity != null)
                    {
                        clsName = nextentity.cls_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return clsName;
        }

        /// <summary>
        /// Reads Redis through the bi_clsParam Search overload on every call.
        /// </summary>
        public string Get_ClsName(string clsno)
        {
            string clsName = string.Empty;
            try
            {
                var nexts = Search((bi_clsParam p) => p.cls_no == clsno);
                if (nexts != null && nexts.Count() > 0)
                {
                    clsName = nexts.FirstOrDefault().cls_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return clsName;
        }

        /// <summary>
        /// Returns the category name and reports its sort value through the out parameter; both
        /// stay at their defaults, empty and 0, when nothing matches.
        /// </summary>
        public string Get_ClsNameAndSort(List<bi_clsParam> lst, string clsno, out int sort)
        {
            string clsName = string.Empty;
            sort = 0;
            try
            {
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.cls_no == clsno);
                    if (nextentity != null)
                    {
                        clsName = nextentity.cls_name;
                        // The name is assigned before the sort is read through .Value, so if
                        // reading .Value throws, the name is still returned while sort stays 0 and
                        // the exception is logged.
                        sort = nextentity.cls_sort.Value;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return clsName;
        }

        /// <summary>
        /// Same result as the list overload, but found through a Redis search.
        /// </summary>
        public string Get_ClsNameAndSort(string clsno, out int sort)
        {
            string clsName = string.Empty;
            sort = 0;
            try
            {
                var nexts = Search((bi_clsParam p) => p.cls_no == clsno);
                if (nexts != null && nexts.Count() > 0)
                {
                    // The null test guards FirstOrDefault, although Count() > 0 already guarantees
                    // a row.
                    var next = nexts.FirstOrDefault();
                    if (next != null)
                    {
                        clsName = next.cls_name;
                        sort = next.cls_sort.Value;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return clsName;
        }

        /// <summary>
        /// Returns only the category sort value, 0 when there is no match or the list is empty.
        /// </summary>
        public int Get_ClsSort(List<bi_clsParam> lst, string clsno)
        {
            int sort = 0;
            try
            {
                if (lst?.Count > 0)
                {
                    var nextentity = lst.Find(p => p.cls_no == clsno);
                    if (nextentity != null)
                    {
                        sort = nextentity.cls_sort.Value;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return sort;
        }

        /// <summary>
        /// Redis-backed form of Get_ClsSort; also 0 on no match or failure.
        /// </summary>
        public int GetclsSort(string clsno)
        {
            int sort = 0;
            try
            {
                var nexts = Search((bi_clsParam p) => p.cls_no == clsno);
                if (nexts != null && nexts.Count() > 0)
                {
                    var next = nexts.FirstOrDefault();
                    if (next != null)
                    {
                        sort = next.cls_sort.Value;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return sort;
        }

        /// <summary>
        /// 加载菜品单位及打折信息
        /// </summary>
        public void Load_Distprc(int softid,string branch_jg)
        {
            try
            {
                // Same refresh pattern; unit and discount rows are scoped by company and branch.
                List<bi_distprcParam> list = RedisHelper.GetEntitys<bi_distprcParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_distprcParam>();
                }

                // As with printers, only the branch passed in is cached.
                List<bi_distprcParam> list1 = Manager.DistPrc.GetRedisData(softid, branch_jg);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_distprcParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取菜品单位及打折信息
        /// </summary>
        public List<bi_distprcParam> Get_Distprc()
        {
            List<bi_distprcParam> list = new List<bi_distprcParam>();
            try
            {
                List<bi_distprcParam> list1 = RedisHelper.GetEntitys<bi_distprcParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取菜品单位及打折信息
        /// </summary>
        public IEnumerable<bi_distprcParam> Search(Func<bi_distprcParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// 加载商品信息
        /// </summary>
        public void Load_item(int softid)
        {
            try
            {
                // Same refresh pattern; items are enriched with their category name before
                // storing.
                List<bi_itemParam> list = RedisHelper.GetEntitys<bi_itemParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_itemParam>();
                }

                // Item rows for the company before enrichment.
                List<bi_itemParam> list1 = Manager.ItemInfo.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    // The category list is read once; it must already be in Redis from Load_cls.
                    List<bi_clsParam> lstcls = Get_Cls();
                    foreach (var item in list1)
                    {
                        // cls_name is fixed at load time, so a later change to categories shows on
                        // items only after the next Load_item.
                        item.cls_name = Get_ClsName(lstcls, item.cls_no);
                    }
                    RedisHelper.StoreEntity<bi_itemParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// Returns cached items with the cls_name stamped during Load_item, or an empty list.
        /// </summary>
        public List<bi_itemParam> Get_Item()
        {
            List<bi_itemParam> list = new List<bi_itemParam>();
            try
            {
                List<bi_itemParam> list1 = RedisHelper.GetEntitys<bi_itemParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取商品信息
        /// </summary>
        public IEnumerable<bi_itemParam> Search(Func<bi_itemParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
            return null;
        }

        /// <summary>
        /// 根据条件获取商品信息
        /// </summary>
        public string Get_ItemName(List<bi_itemParam> lst, int item_id)
        {
            string itemName = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                   var item = lst.Find(p => p.item_id == item_id);
                   if (item != null)
                   {
                       itemName = item.item_name;
                   }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return itemName;
        }

        /// <summary>
        /// 根据条件获取商品信息
        /// </summary>
        public string Get_ItemName(int item_id)
        {
            string itemName = string.Empty;
            try
            {
                var items = Search((bi_itemParam p) => p.item_id == item_id);
                if (items != null && items.Count() > 0)
                {
                    itemName = items.FirstOrDefault().item_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return itemName;
        }

        /// <summary>
        /// Returns the cls_no of the first item with a matching item_id, or an empty string.
        /// </summary>
        public string Get_ItemClsNo(List<bi_itemParam> lst, int item_id)
        {
            string cls_no = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var item =lst.Find(p => p.item_id == item_id);
                    if (item != null)
                    {
                        cls_no = item.cls_no;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return cls_no;
        }

        /// <summary>
        /// Redis-backed form; returns an empty string on no match or failure.
        /// </summary>
        public string Get_ItemClsNo(int item_id)
        {
            string cls_no = string.Empty;
            try
            {
                var items = Search((bi_itemParam p) => p.item_id == item_id);
                if (items != null && items.Count() > 0)
                {
                    cls_no = items.FirstOrDefault().cls_no;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return cls_no;
        }

        /// <summary>
        /// Returns the category name copied onto the item during Load_item, without consulting the
        /// category cache again.
        /// </summary>
        public string Get_ItemClsName(List<bi_itemParam> lst, int item_id)
        {
            string clsname = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var item =lst.Find(p => p.item_id == item_id);
                    if (item != null)
                    {
                        clsname = item.cls_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return clsname;
        }

        /// <summary>
        /// Reads the item through Search and returns its stored cls_name.
        /// </summary>
        public string Get_ItemClsName(int item_id)
        {
            string clsname = string.Empty;
            try
            {
                var items = Search((bi_itemParam p) => p.item_id == item_id);
                if (items != null && items.Count() > 0)
                {
                    clsname = items.FirstOrDefault().cls_name;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return clsname;
        }

        /// <summary>
        /// On items cls_sort is read as a string, unlike the category row, where it is read through
        /// .Value.
        /// </summary>
        public string GetItemClsSort(List<bi_itemParam> lst, int item_id)
        {
            string sort = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var item = lst.Find(p => p.item_id == item_id);
                    if (item != null)
                    {
                        // Copied as stored on the item row; if it holds null, null is returned
                        // instead of the empty default.
                        sort = item.cls_sort;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return sort;
        }

        /// <summary>
        /// Redis-backed form of the item sort lookup; returns an empty string on no match or
        /// failure.
        /// </summary>
        public string Get_ItemClsSort(int item_id)
        {
            string sort = string.Empty;
            try
            {
                var items = Search((bi_itemParam p) => p.item_id == item_id);
                if (items != null&& items!=null && items.Count() > 0)
                {
                    sort = items.FirstOrDefault().cls_sort;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return sort;
        }

        /// <summary>
        /// Fetches four fields of one item in a single lookup; the return value tells whether the
        /// item was found, and every out value stays empty when it was not.
        /// </summary>
        public bool GetItemClsSort(List<bi_itemParam> lst, int item_id,out string itemName,out string cls_no,out string clsName,out string clsSort)
        {
            bool ret = false;
            itemName = string.Empty;
            cls_no = string.Empty;
            clsName = string.Empty;
            clsSort = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var item = lst.Find(p => p.item_id == item_id);
                    if (item != null)
                    {
                        itemName = item.item_name;
                        cls_no = item.cls_no;
                        clsName = item.cls_name;
                        clsSort = item.cls_sort;
                        // True is set only after all four fields are copied, so false always means
                        // every out value is still empty.
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return ret;
        }

        /// <summary>
        /// Redis-backed form of the four-field lookup; returns false on no match or when the search
        /// fails.
        /// </summary>
        public bool GetItemClsSort(int item_id,out string itemName, out string cls_no, out string clsName, out string clsSort)
        {
            bool ret = false;
            itemName = string.Empty;
            cls_no = string.Empty;
            clsName = string.Empty;
            clsSort = string.Empty;
            try
            {
                var items = Search((bi_itemParam p) => p.item_id == item_id);
                if (items != null && items != null && items.Count() > 0)
                {
                    var item = items.FirstOrDefault();
                    if (item != null)
                    {
                        itemName = item.item_name;
                        cls_no = item.cls_no;
                        clsName = item.cls_name;
                        clsSort = item.cls_sort;
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return ret;
        }

        /// <summary>
        /// 加载商品多商品
        /// </summary>
        public void Load_itemcs_detail(int softid)
        {
            try
            {
                // Same refresh pattern for item detail rows, stored without enrichment.
                List<bi_itemcs_detailParam> list = RedisHelper.GetEntitys<bi_itemcs_detailParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_itemcs_detailParam>();
                }

                // Rows are fetched by company id only.
                List<bi_itemcs_detailParam> list1 = Manager.ItemDetail.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_itemcs_detailParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取商品多商品
        /// </summary>
        public List<bi_itemcs_detailParam> Get_ItemcsDetail()
        {
            // Returns the cached item detail rows, or an empty list.
            List<bi_itemcs_detailParam> list = new List<bi_itemcs_detailParam>();
            try
            {
                List<bi_itemcs_detailParam> list1 = RedisHelper.GetEntitys<bi_itemcs_detailParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取商品多商品
        /// </summary>
        public IEnumerable<bi_itemcs_detailParam> Search(Func<bi_itemcs_detailParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// 加载操作员
        /// </summary>
        public void Load_SysOper(int softid)
        {
            try
            {
                // Same refresh pattern; operators are enriched with branch names.
                List<sys_operParam> list = RedisHelper.GetEntitys<sys_operParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<sys_operParam>();
                }

                List<sys_operParam> list1 = Manager.SysOper.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    // The branch list is read once; needs Load_Branch to have run first.
                    List<bi_branchParam> lstbranch = Get_Branch();
                    foreach (var item in list1)
                    {
                        // Operators carry branch_no rather than branch_jg, and it is matched
                        // against the branch rows' branch_no.
                        item.branch_name = Get_BranchName(lstbranch, item.branch_no);
                    }
                    RedisHelper.StoreEntity<sys_operParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
        }

        /// <summary>
        /// 获取操作员
        /// </summary>
        public List<sys_operParam> Get_sys_oper()
        {
            List<sys_operParam> list = new List<sys_operParam>();
            try
            {
                List<sys_operParam> list1 = RedisHelper.GetEntitys<sys_operParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取操作员
        /// </summary>
        public IEnumerable<sys_operParam> Search(Func<sys_operParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// Returns the oper_name of the first operator whose oper_id matches exactly, or an empty
        /// string.
        /// </summary>
        public string Get_OperName(List<sys_operParam> lst, string oper_id)
        {
            string operName = string.Empty;
            try
            {
                if (lst?.Count > 0)
                {
                    var next = lst.Find(p => p.oper_id == oper_id);
                    if (next != null)
                    {
                        operName = next.oper_name;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return operName;
        }

        /// <summary>
        /// Reads Redis through the sys_operParam Search overload on every call.
        /// </summary>
        public string Get_OperName(string oper_id)
        {
            string operName = string.Empty;
            try
            {
                 var nexts = Search((sys_operParam p) => p.oper_id == oper_id);
                 if (nexts != null && nexts.Count() > 0)
                 {
                     operName = nexts.FirstOrDefault().oper_name;

                 }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return operName;
        }

        /// <summary>
        /// 加载允许不选菜品
        /// </summary>
        public void Load_Itemnothing(int softid, string branch_jg)
        {
            try
            {
                // Same refresh pattern, scoped by company and branch.
                List<bi_itemnothingParam> list = RedisHelper.GetEntitys<bi_itemnothingParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_itemnothingParam>();
                }

                // Only the branch passed in is fetched and cached.
                List<bi_itemnothingParam> list1 = Manager.ItemNothing.GetRedisData(softid, branch_jg);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_itemnothingParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 获取允许不选菜品
        /// </summary>
        public List<bi_itemnothingParam> Get_Itemnothing()
        {
            List<bi_itemnothingParam> list = new List<bi_itemnothingParam>();
            try
            {
                List<bi_itemnothingParam> list1 = RedisHelper.GetEntitys<bi_itemnothingParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取允许不选菜品
        /// </summary>
        public IEnumerable<bi_itemnothingParam> Search(Func<bi_itemnothingParam, bool> DoSearch)
        {
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// 加载餐桌规格
        /// </summary>
        public void Load_Size(int softid)
        {
            try
            {
                // Same refresh pattern for size rows, fetched through the PosPrice manager.
                List<bi_sizeParam> list = RedisHelper.GetEntitys<bi_sizeParam>();
                if (list != null)
                {
                    RedisHelper.DeleteEntity<bi_sizeParam>();
                }

                // Rows are fetched by company id only and stored without enrichment.
                List<bi_sizeParam> list1 = Manager.PosPrice.GetRedisData(softid);
                if (list1?.Count > 0)
                {
                    RedisHelper.StoreEntity<bi_sizeParam>(list1);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(),e);
            }
        }

        /// <summary>
        /// 获取餐桌规格
        /// </summary>
        public List<bi_sizeParam> Get_Size()
        {
            // Returns the cached size rows, or an empty list.
            List<bi_sizeParam> list = new List<bi_sizeParam>();
            try
            {
                List<bi_sizeParam> list1 = RedisHelper.GetEntitys<bi_sizeParam>();
                if (list1 != null)
                {
                    list = list1;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return list;
        }

        /// <summary>
        /// 根据条件获取餐桌规格
        /// </summary>
        public IEnumerable<bi_sizeParam> Search(Func<bi_sizeParam, bool> DoSearch)
        {
            // Filters the cached size rows; returns null if the Redis call throws.
            try
            {
                return RedisHelper.SearchEntitys(DoSearch);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return null;
        }

        /// <summary>
        /// Writes a debug line and forces a garbage collection; no property or RedisHelper setting
        /// is changed.
        /// </summary>
        public void Dispose()
        {
            Log.WriteDebug("redis");
            // Collect followed by WaitForPendingFinalizers blocks the caller until pending
            // finalizers have run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
