using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace MILELOR.Utility
{
    /// <summary>
    /// JSON 帮助类 (Newtonsoft.Json).
    /// <list type="bullet">
    /// <item><see cref="ToString(object)"/> writes Json.NET's default form (dates ISO 8601,
    /// "2024-03-05T14:07:09").</item>
    /// <item><see cref="ToTimeString"/> and <see cref="ToJson"/> write dates as
    /// "yyyy-MM-dd HH:mm:ss", the form the servers of this system accept.</item>
    /// <item><see cref="ToObject{T}(string)"/> reads either form. Empty text gives null; null
    /// text and malformed JSON throw, so callers' catch blocks see the failure.</item>
    /// </list>
    /// </summary>
    public static class JsonHelp
    {
        /// <summary>The date form of <see cref="ToTimeString"/> and <see cref="ToJson"/>.</summary>
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private static JsonSerializerSettings TimeSettings()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            };
            settings.Converters.Add(new IsoDateTimeConverter { DateTimeFormat = TimeFormat });
            return settings;
        }

        /// <summary>对象转JSON字符串 (Json.NET defaults; null gives "null").</summary>
        public static string ToString(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>对象转JSON字符串 (Json.NET defaults; null gives "null").</summary>
        public static string ToString<T>(this T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>对象转JSON字符串, dates written as "yyyy-MM-dd HH:mm:ss".</summary>
        public static string ToTimeString(object obj)
        {
            return JsonConvert.SerializeObject(obj, TimeSettings());
        }

        /// <summary>
        /// 对象(含DataTable/DataSet)转JSON字符串, dates written as "yyyy-MM-dd HH:mm:ss". A
        /// DataTable becomes an array with one object per row, keyed by column name.
        /// </summary>
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj, TimeSettings());
        }

        /// <summary>
        /// JSON字符串转对象. "" or blanks give default(T); null text throws
        /// <see cref="ArgumentNullException"/> and malformed JSON a <see cref="JsonException"/>.
        /// </summary>
        public static T ToObject<T>(this string json)
        {
            if (json == null)
                throw new ArgumentNullException(nameof(json));
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// JSON转对象 from any value: text is parsed as in <see cref="ToObject{T}(string)"/>, a
        /// parsed JToken is converted directly, and any other object is written to JSON and read
        /// back as <typeparamref name="T"/>.
        /// </summary>
        public static T ToObject<T>(object obj)
        {
            string text = obj as string;
            if (text != null || obj == null)
                return ToObject<T>(text);
            JToken token = obj as JToken;
            if (token != null)
                return token.ToObject<T>();
            if (obj is T)
                return (T)obj;
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        /// <summary>A deep copy made by writing the object to JSON and reading it back.</summary>
        public static T CopyObject<T>(T obj)
        {
            if (obj == null)
                return default(T);
            string json = JsonConvert.SerializeObject(obj, Utils.CloneSettings);
            return (T)JsonConvert.DeserializeObject(json, obj.GetType(), Utils.CloneSettings);
        }

        /// <summary>
        /// DataTable转List: one <typeparamref name="T"/> per row, each public writable property
        /// filled from the column of the same name (any case). DBNull leaves the property at its
        /// default, values are converted to the property's type (text to numbers, numbers to text,
        /// dates to "yyyy-MM-dd HH:mm:ss" text), and a value that cannot be converted is skipped.
        /// Columns without a property and properties without a column are ignored. Null or an
        /// empty table gives an empty list.
        /// </summary>
        public static List<T> DataTableChangeList<T>(this DataTable dt)
        {
            List<T> list = new List<T>();
            if (dt == null || dt.Rows.Count == 0)
                return list;
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var map = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn column in dt.Columns)
            {
                PropertyInfo p = props.FirstOrDefault(x => x.CanWrite && x.GetIndexParameters().Length == 0
                                                          && string.Equals(x.Name, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                if (p != null)
                    map.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, p));
            }
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                T item = Activator.CreateInstance<T>();
                foreach (var pair in map)
                {
                    object value = row[pair.Key];
                    if (value is DBNull)
                        continue;
                    object converted;
                    if (Utils.TryChangeType(value, pair.Value.PropertyType, out converted))
                    {
                        try
                        {
                            pair.Value.SetValue(item, converted, null);
                        }
                        catch (Exception)
                        {
                            // A setter that throws leaves the property at its default.
                        }
                    }
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 时间戳: milliseconds since 1970-01-01 00:00:00 UTC as 13 digits, used as a row version
        /// (sign_time).
        /// </summary>
        public static string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64(ts.TotalMilliseconds).ToString();
        }

        /// <summary>
        /// 枚举描述: the member's [Description] text, else its name (a value with no named member
        /// gives its number). Null gives "".
        /// </summary>
        /// <remarks>Not an extension method, so it never competes with other GetDescription extensions on Enum.</remarks>
        public static string GetDescription(System.Enum value)
        {
            if (value == null)
                return string.Empty;
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            if (field != null)
            {
                DescriptionAttribute attr = field.GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .OfType<DescriptionAttribute>().FirstOrDefault();
                if (attr != null)
                    return attr.Description;
            }
            return name;
        }
    }
}
