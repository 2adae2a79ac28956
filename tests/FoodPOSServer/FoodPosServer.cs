using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.WindowsPOSSrv;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOSServer
{
    /// <summary>
    /// The Food POS server as its program runs it: the database of its MILELOR.Food.ini (bwfood on the MariaDB that
    /// .ci/run starts) made afresh from mysqlfood.sql with the mysql client, as 023 loads it, and the service BWPOSSrv
    /// started as the service host starts it (http://127.0.0.1:8077/PosSrv). The clients' posSrv
    /// setting points there. Tests enter their own data through <see cref="Sql"/>.
    /// </summary>
    public sealed class FoodPosServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:8077/PosSrv";
        private readonly BWPOSSrv service = new BWPOSSrv();

        public FoodPosServer()
        {
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update", "updata", "food", "mysqlfood.sql");
            Mysql("drop database if exists bwfood; create database bwfood default charset utf8;", null);
            Mysql(null, schema);
            SetAppSetting("posSrv", Url);
            Start();
        }

        /// <summary>The service stopped and started again, as the service control manager does it.</summary>
        public void Restart()
        {
            Call("OnStop", null);
            Start();
        }

        private void Start()
        {
            // The DAL's connection, which other tests point at their own database.
            DBHelperMySQL.connectionString = PubConstant.ConnectionString;
            // Config.xml as 025 writes it for the service. The test folder is shared with the Cloud programs, whose
            // settings file has the same name, so it stands only while the service starts.
            Xml.SaveConfig(new Config { POSSrvAddr = "127.0.0.1", POSSrvPort = "8077", IOSAndroidPort = "8079" });
            try
            {
                Call("OnStart", new object[] { new string[0] });
            }
            finally
            {
                File.Delete(Path.Combine(Xml.AppPath, "Config.xml"));
            }
        }

        /// <summary>Runs SQL on the server's database (the connection its DAL uses).</summary>
        public static void Sql(string sql)
        {
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString, sql, null);
        }

        private static void Mysql(string sql, string file)
        {
            ProcessStartInfo start = new ProcessStartInfo("mysql", "--host=127.0.0.1 --user=bwfood --password=bwfood --default-character-set=utf8" + (file == null ? "" : " bwfood"))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true
            };
            using (Process mysql = Process.Start(start))
            {
                mysql.StandardInput.Write(sql ?? File.ReadAllText(file));
                mysql.StandardInput.Close();
                string error = mysql.StandardError.ReadToEnd();
                mysql.WaitForExit();
                if (mysql.ExitCode != 0)
                    throw new InvalidOperationException("mysql: " + error);
            }
        }

        /// <summary>
        /// The programs read their settings from their config; the test process has none, so one is set in the
        /// loaded configuration (Mono keeps it in its client config system; .NET in a read-only collection).
        /// </summary>
        public static void SetAppSetting(string key, string value)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            PropertyInfo loaded = system?.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (loaded != null)
            {
                KeyValueConfigurationCollection settings = ((Configuration)loaded.GetValue(system)).AppSettings.Settings;
                settings.Remove(key);
                settings.Add(key, value);
            }
            else
            {
                NameValueCollection settings = ConfigurationManager.AppSettings;
                typeof(NameObjectCollectionBase).GetField("_readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
                settings[key] = value;
            }
        }

        public void Dispose()
        {
            Call("OnStop", null);
        }

        /// <summary>OnStart and OnStop, which the service control manager calls, are protected.</summary>
        private void Call(string method, object[] args)
        {
            typeof(BWPOSSrv).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
        }
    }

    [CollectionDefinition("Food POS server")]
    public class FoodPosServerCollection : ICollectionFixture<FoodPosServer>
    {
    }
}
