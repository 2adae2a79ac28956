using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 按服务类型生成站点 config.xml 的数据库连接配置；softId、lgPwd 由调用方加密后传入
    /// </summary>
    public static class BLConfig
    {
        public static Server GetConfigV10(string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            return GetConfig("BWV10Service", ser, ipAddr, dbName, dbPwd, softId, lgPwd);
        }

        public static Server GetConfigZM(string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            return GetConfig("BWZMService", ser, ipAddr, dbName, dbPwd, softId, lgPwd);
        }

        public static Server GetConfigELNELIX(string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            return GetConfig("BWFZZMService", ser, ipAddr, dbName, dbPwd, softId, lgPwd);
        }

        public static Server GetConfigV6(string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            return GetConfig("BWV6Service", ser, ipAddr, dbName, dbPwd, softId, lgPwd);
        }

        public static Server GetConfigZY(string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            return GetConfig("BWZYService", ser, ipAddr, dbName, dbPwd, softId, lgPwd);
        }

        public static Server GetConfigERP(string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            return GetConfig("BWERPService", ser, ipAddr, dbName, dbPwd, softId, lgPwd);
        }

        private static Server GetConfig(string serviceType, string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            Server server = new Server();
            server.server = ser;
            server.ipAddr = ipAddr;
            server.dbName = dbName;
            server.dbPwd = dbPwd;
            server.softId = softId;
            server.lgPwd = lgPwd;
            server.serviceType = serviceType;
            return server;
        }
    }
}
