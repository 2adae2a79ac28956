using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// The central-service replacement (stubs/CentralService) as its program starts it (Program.Start: its store made
    /// from schema.sql, the service hosted), on a store and a port of its own (8098, so that a replacement started by
    /// README's command at 8096 may run beside the tests); the tests put the back office's data in as README says (SQL
    /// on the store) and read what the programs leave there.
    /// </summary>
    public sealed class CentralServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:8098/Service.svc";
        public const string ImportUrl = "http://127.0.0.1:8098/ImService.svc";
        private readonly string file = Path.Combine(Path.GetTempPath(), "CentralService-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly ServiceHost host;

        public CentralServer()
        {
            host = global::CentralService.Program.Start("http://127.0.0.1:8098/", file);
        }

        /// <summary>
        /// The back office's company (trade version 1, retail), its branch 0001, a cashier role and operator 1002 with
        /// password 123, an item and the standard download list.
        /// </summary>
        public static void Company(int softid)
        {
            Sql("insert or replace into sys_soft(softid,soft_name,trade_ver) values(" + softid + ",'测试企业','1')",
                "insert or replace into bi_branch(softid,branch_no,branch_name,branch_status,branch_ver,branch_start,branch_end) values(" + softid + ",'0001','一店','1','1','2024-01-01 00:00:00','2099-12-31 00:00:00')",
                "insert or replace into sys_role(softid,role_id,pos_grant,pos_grant_val) values(" + softid + ",2,'A1,A2','5')",
                "insert or replace into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(" + softid + ",'1002','收银员','" + MILELOR.Utility.HashEncode.DePwd("123") + "','0001',2,'01')",
                "insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc,in_prc,cls_no,item_status) values(" + softid + ",11,'A11','6900000000011','矿泉水','瓶',2.5,1.2,'01','1')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'sys_oper'),(-1,'sys_role'),(-1,'bi_branch'),(-1,'bi_item')");
        }

        public static void Sql(params string[] sqls)
        {
            foreach (string sql in sqls) global::CentralService.CentralPosService.Store.Execute(sql);
        }

        public static DataTable Query(string sql)
        {
            return global::CentralService.CentralPosService.Store.Query(sql);
        }

        public void Dispose()
        {
            host.Close();
            File.Delete(file);
        }
    }
}
