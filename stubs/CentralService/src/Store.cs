// The replacement's store: one SQLite file, made from schema.sql (beside the program) when it does not exist yet.
// Rows come in as the JSON objects the programs send; a row keeps the fields that are columns of its table. Values
// always go in as parameters; table and column names are the store's own (checked against its tables).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public class Store
    {
        private readonly string connection;
        private readonly object gate = new object();
        private readonly Dictionary<string, List<string>> columns = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public Store(string file)
        {
            bool isNew = !File.Exists(file);
            connection = "Data Source=" + file + ";Pooling=true;FailIfMissing=false";
            if (isNew)
            {
                Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            }
            foreach (DataRow row in Query("select name from sqlite_master where type='table'").Rows)
            {
                string table = Convert.ToString(row["name"]);
                columns[table] = Query("select name from pragma_table_info(@t)", "@t", table).Rows.Cast<DataRow>()
                    .Select(r => Convert.ToString(r["name"])).ToList();
            }
        }

        /// <summary>The store's columns of a table, or null when the store has no such table.</summary>
        public List<string> Columns(string table)
        {
            List<string> list;
            return table != null && columns.TryGetValue(table, out list) ? list : null;
        }

        /// <summary>Runs the statements with the parameters given as name, value pairs; returns the rows changed.</summary>
        public int Execute(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SQLiteConnection con = Open())
                using (SQLiteCommand cmd = Command(con, sql, args))
                    return cmd.ExecuteNonQuery();
            }
        }

        public DataTable Query(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SQLiteConnection con = Open())
                using (SQLiteCommand cmd = Command(con, sql, args))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SQLiteConnection con = Open())
                using (SQLiteCommand cmd = Command(con, sql, args))
                {
                    object value = cmd.ExecuteScalar();
                    return value == DBNull.Value ? null : value;
                }
            }
        }

        /// <summary>
        /// Writes each JSON object as a row of the table (replacing the row with the same key, or with merge updating
        /// only the columns the object gives), with the fields of set over the object's (a field's name matches a
        /// column's in any case); all rows in one transaction. Returns the rows written.
        /// </summary>
        public int Save(string table, IEnumerable<JObject> rows, object set = null, bool merge = false)
        {
            List<string> names = Columns(table);
            JObject over = set == null ? null : JObject.FromObject(set);
            int count = 0;
            lock (gate)
            {
                using (SQLiteConnection con = Open())
                using (SQLiteTransaction tran = con.BeginTransaction())
                {
                    foreach (JObject row in rows.Where(r => r != null))
                    {
                        foreach (JProperty p in over == null ? new List<JProperty>() : over.Properties().ToList())
                        {
                            row.Properties().Where(f => string.Equals(f.Name, p.Name, StringComparison.OrdinalIgnoreCase)).ToList().ForEach(f => f.Remove());
                            row.Add(p.Name, p.Value);
                        }
                        // A field the table lacks, a null (the column's default applies) and last_change (the store
                        // numbers its own changes) are not written.
                        List<JProperty> fields = row.Properties().Where(p => names.Contains(p.Name, StringComparer.OrdinalIgnoreCase)
                            && p.Value is JValue && ((JValue)p.Value).Value != null && p.Name != "last_change").ToList();
                        if (fields.Count == 0) continue;
                        string sql = string.Format("insert {3}into {0} ({1}) values ({2}){4}", table,
                            string.Join(",", fields.Select(p => p.Name)), string.Join(",", fields.Select((p, i) => "@p" + i)), merge ? "" : "or replace ",
                            merge ? " on conflict do update set " + string.Join(",", fields.Select(p => p.Name + "=excluded." + p.Name)) : "");
                        using (SQLiteCommand cmd = new SQLiteCommand(sql, con, tran))
                        {
                            for (int i = 0; i < fields.Count; i++)
                                cmd.Parameters.AddWithValue("@p" + i, Value(fields[i].Value));
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                }
            }
            return count;
        }

        private static object Value(JToken token)
        {
            JValue value = token as JValue;
            if (value == null || value.Value == null) return DBNull.Value;
            if (value.Value is DateTime) return ((DateTime)value.Value).ToString("yyyy-MM-dd HH:mm:ss");
            if (value.Value is bool) return (bool)value.Value ? 1 : 0;
            return value.Value;
        }

        private SQLiteConnection Open()
        {
            SQLiteConnection con = new SQLiteConnection(connection);
            con.Open();
            return con;
        }

        private static SQLiteCommand Command(SQLiteConnection con, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, con);
            for (int i = 0; i + 1 < args.Length; i += 2)
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            return cmd;
        }
    }
}
