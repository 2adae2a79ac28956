using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MILELOR.Utility
{
    /// <summary>
    /// xml配置文件的序列化读写。LoadCoinfig/LoadConfig/SaveConfig use files in the program folder
    /// (AppPath) unless given a full path; Load/Save take the path as given.
    /// </summary>
    public class Xml
    {
        /// <summary>
        /// 程序根目录
        /// </summary>
        public static string AppPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 读取程序目录下的配置文件;文件不存在返回null,内容损坏时抛出异常
        /// </summary>
        public static T LoadCoinfig<T>(string fileName = "Config.xml")
        {
            string file = Path.Combine(AppPath, fileName);
            if (!File.Exists(file))
                return default(T);
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
            }
        }

        /// <summary>
        /// 同LoadCoinfig
        /// </summary>
        public static T LoadConfig<T>(string fileName)
        {
            return LoadCoinfig<T>(fileName);
        }

        /// <summary>
        /// 保存配置文件;path为空时存到程序目录。失败写日志并返回false
        /// </summary>
        public static bool SaveConfig<T>(T obj, string path = "", string fileName = "Config.xml")
        {
            try
            {
                string dir = string.IsNullOrEmpty(path) ? AppPath : path;
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                using (FileStream fs = new FileStream(Path.Combine(dir, fileName), FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(typeof(T)).Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Xml), ex);
                return false;
            }
        }

        /// <summary>
        /// 检查程序目录下的配置文件:能解析的备份到XmlBak\名称_yyyyMMddHHmmss.扩展名并返回true,
        /// 缺失或损坏的返回false
        /// </summary>
        public static bool CheckConfig(string fileName)
        {
            try
            {
                string file = Path.Combine(AppPath, fileName);
                if (!File.Exists(file))
                    return false;
                new XmlDocument().Load(file);
                string bakPath = Path.Combine(AppPath, "XmlBak");
                if (!Directory.Exists(bakPath))
                    Directory.CreateDirectory(bakPath);
                File.Copy(file, Path.Combine(bakPath, Path.GetFileNameWithoutExtension(file) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(file)), true);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Xml), ex);
                return false;
            }
        }

        /// <summary>
        /// 对照默认配置检查一节配置:该节为null,或默认值不为null的属性在该节中为null(xml里缺了这一项),返回true
        /// </summary>
        public static bool CheckConfig<T>(T defaultConfig, T config)
        {
            if (config == null)
                return true;
            foreach (var pi in typeof(T).GetProperties())
            {
                if (pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0
                    && pi.GetValue(defaultConfig, null) != null && pi.GetValue(config, null) == null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 读取xml文件(路径按原样,相对路径按当前目录);失败返回null
        /// </summary>
        public static T Load<T>(string fileName)
        {
            return (T)Load(typeof(T), fileName);
        }

        /// <summary>
        /// 读取xml文件(路径按原样,相对路径按当前目录);失败返回null
        /// </summary>
        public static object Load(Type type, string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                    return null;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return new XmlSerializer(type).Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Xml), ex);
                return null;
            }
        }

        /// <summary>
        /// 对象保存为xml文件(路径按原样)
        /// </summary>
        public static bool Save(object obj, string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(obj.GetType()).Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Xml), ex);
                return false;
            }
        }

        /// <summary>
        /// 对象序列化为xml字符串
        /// </summary>
        public static string ObjToXml<T>(T obj)
        {
            using (StringWriter sw = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(sw, obj);
                return sw.ToString();
            }
        }
    }
}
