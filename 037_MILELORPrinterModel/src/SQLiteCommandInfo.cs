/*
 * Pairs one SQL statement with its SQLite parameter array so both can be passed together; the
 * parameterless constructor leaves both null.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SQLite;
namespace MILELOR.Printer.Model
{
    public class SQLiteCommandInfo
    {
        public SQLiteCommandInfo()
        {
        }
        public SQLiteCommandInfo(string strSql, SQLiteParameter[] parameters)
        {
            this.strSql=strSql;
            this.parameters = parameters;
        }
        public string strSql { get; set; }

        public SQLiteParameter[] parameters { get; set; }
    }
}
