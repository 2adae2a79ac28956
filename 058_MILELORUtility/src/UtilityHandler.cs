using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MILELOR.Utility.Enum;
using Newtonsoft.Json.Linq;

namespace MILELOR.Utility
{
    /// <summary>
    /// 通用处理类. The same conversion rules as <see cref="Utils"/> under this name (each member
    /// here forwards to the one in Utils), plus thread-safe control setters and a few helpers
    /// found only here. The members are plain static methods: the extension forms
    /// (<c>x.ToStringEx()</c>) are defined once, in <see cref="Utils"/>.
    /// </summary>
    public static class UtilityHandler
    {
        #region 转换 (see Utils)

        /// <summary><see cref="Utils.ToStringEx"/>: null and DBNull give "", true trims.</summary>
        public static string ToStringEx(object obj, bool isTrim = false) { return Utils.ToStringEx(obj, isTrim); }

        /// <summary><see cref="Utils.TryStr"/>.</summary>
        public static string TryStr(object obj) { return Utils.TryStr(obj); }

        /// <summary><see cref="Utils.GetEmpty"/>.</summary>
        public static string GetEmpty(object obj, string defaultValue) { return Utils.GetEmpty(obj, defaultValue); }

        /// <summary><see cref="Utils.ToStrForMat"/>.</summary>
        public static string ToStrForMat(object obj, string format) { return Utils.ToStrForMat(obj, format); }

        /// <summary><see cref="Utils.ToDecimal"/>: bad input gives the default (0).</summary>
        public static decimal ToDecimal(object obj, decimal defaultValue = 0m) { return Utils.ToDecimal(obj, defaultValue); }

        /// <summary><see cref="Utils.ToDecimalEx"/>: bad input gives 0.</summary>
        public static decimal ToDecimalEx(object obj) { return Utils.ToDecimalEx(obj); }

        /// <summary><see cref="Utils.TryDecimal"/>.</summary>
        public static decimal TryDecimal(object obj, decimal defaultValue = 0m) { return Utils.TryDecimal(obj, defaultValue); }

        /// <summary><see cref="Utils.ToIntEx"/>: bad input gives 0.</summary>
        public static int ToIntEx(object obj) { return Utils.ToIntEx(obj); }

        /// <summary><see cref="Utils.ToInt64Ex"/>: bad input gives 0.</summary>
        public static long ToInt64Ex(object obj) { return Utils.ToInt64Ex(obj); }

        /// <summary><see cref="Utils.ToInt(object, int?)"/>: bad input gives the default (null).</summary>
        public static int? ToInt(object obj, int? defaultValue = null) { return Utils.ToInt(obj, defaultValue); }

        /// <summary><see cref="Utils.TryInt"/>.</summary>
        public static int TryInt(object obj, int defaultValue = 0) { return Utils.TryInt(obj, defaultValue); }

        /// <summary><see cref="Utils.ToBoolEx"/>.</summary>
        public static bool ToBoolEx(object obj) { return Utils.ToBoolEx(obj); }

        /// <summary><see cref="Utils.TryMath(decimal)"/>: rounded to 2 places, as text.</summary>
        public static string TryMath(decimal value) { return Utils.TryMath(value); }

        /// <summary><see cref="Utils.TryMath(decimal?)"/>.</summary>
        public static string TryMath(decimal? value) { return Utils.TryMath(value); }

        /// <summary><see cref="Utils.TryMath(object)"/>.</summary>
        public static string TryMath(object value) { return Utils.TryMath(value); }

        /// <summary><see cref="Utils.ToStringAmtEx(object, int)"/>.</summary>
        public static string ToStringAmtEx(object obj, int digits = 2) { return Utils.ToStringAmtEx(obj, digits); }

        /// <summary><see cref="Utils.ToStringAmtEx(object, EnumAmtRounding)"/>.</summary>
        public static string ToStringAmtEx(object obj, EnumAmtRounding rounding) { return Utils.ToStringAmtEx(obj, rounding); }

        /// <summary><see cref="Utils.ToDecimalOfStr"/>.</summary>
        public static decimal? ToDecimalOfStr(object obj, int decimals) { return Utils.ToDecimalOfStr(obj, decimals); }

        /// <summary><see cref="Utils.ToDecimalRound(decimal?, int)"/>.</summary>
        public static decimal? ToDecimalRound(decimal? value, int digits) { return Utils.ToDecimalRound(value, digits); }

        /// <summary><see cref="Utils.ToDecimalCut(decimal?, int)"/>.</summary>
        public static decimal? ToDecimalCut(decimal? value, int digits) { return Utils.ToDecimalCut(value, digits); }

        /// <summary><see cref="Utils.ToDecimalIn(decimal?, int)"/>.</summary>
        public static decimal? ToDecimalIn(decimal? value, int digits) { return Utils.ToDecimalIn(value, digits); }

        /// <summary><see cref="Utils.ToNDigitsBeforeDecimalRound"/>.</summary>
        public static decimal? ToNDigitsBeforeDecimalRound(decimal? value, int n) { return Utils.ToNDigitsBeforeDecimalRound(value, n); }

        /// <summary><see cref="Utils.ToNDigitsBeforeDecimalCut"/>.</summary>
        public static decimal? ToNDigitsBeforeDecimalCut(decimal? value, int n) { return Utils.ToNDigitsBeforeDecimalCut(value, n); }

        /// <summary><see cref="Utils.ToNDigitsBeforeDecimalIn"/>.</summary>
        public static decimal? ToNDigitsBeforeDecimalIn(decimal? value, int n) { return Utils.ToNDigitsBeforeDecimalIn(value, n); }

        /// <summary><see cref="Utils.ToDateTimeEx"/>: unreadable gives null.</summary>
        public static DateTime? ToDateTimeEx(object obj) { return Utils.ToDateTimeEx(obj); }

        /// <summary><see cref="Utils.ToDateTime"/>: unreadable gives the default (null).</summary>
        public static DateTime? ToDateTime(object obj, DateTime? defaultValue = null) { return Utils.ToDateTime(obj, defaultValue); }

        /// <summary><see cref="Utils.DateFormart"/>.</summary>
        public static string DateFormart(object date, string format) { return Utils.DateFormart(date, format); }

        /// <summary><see cref="Utils.IsNumberString"/>.</summary>
        public static bool IsNumberString(string str) { return Utils.IsNumberString(str); }

        /// <summary><see cref="Utils.GetSQLValue"/>.</summary>
        public static string GetSQLValue(object obj, object defaultValue = null) { return Utils.GetSQLValue(obj, defaultValue); }

        /// <summary>
        /// <see cref="Utils.GetSQLValue"/>, except that with <paramref name="allowNull"/> false a
        /// missing value (and no default) is written as '' instead of null, for NOT NULL columns.
        /// </summary>
        public static string GetSQLValue2(object obj, object defaultValue = null, bool allowNull = true)
        {
            if (Utils.IsNull(obj) && Utils.IsNull(defaultValue) && !allowNull)
                return "''";
            return Utils.GetSQLValue(obj, defaultValue);
        }

        /// <summary><see cref="Utils.BarcodeCheckout"/>.</summary>
        public static bool BarcodeCheckout(string barcode) { return Utils.BarcodeCheckout(barcode); }

        /// <summary><see cref="Utils.ListToDataTable{T}"/>.</summary>
        public static DataTable ListToDataTable<T>(IEnumerable<T> list) { return Utils.ListToDataTable(list); }

        /// <summary><see cref="Utils.getClientIP"/>.</summary>
        public static string getClientIP() { return Utils.getClientIP(); }

        #endregion

        #region 审核级别 (1 = A)

        /// <summary>
        /// 数字转字母: 1 is "A", 2 is "B" ... 26 is "Z", 27 is "AA" (as spreadsheet columns). Text
        /// that is not a positive whole number comes back unchanged.
        /// </summary>
        public static string GetIntToString(string number)
        {
            int n;
            if (!int.TryParse((number ?? string.Empty).Trim(), out n) || n <= 0)
                return number;
            StringBuilder sb = new StringBuilder();
            while (n > 0)
            {
                n--;
                sb.Insert(0, (char)('A' + n % 26));
                n /= 26;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 下一个字母: the letter after the given one ("A" is "B", "Z" is "AA", "AZ" is "BA").
        /// Blank or non-letter text gives "A".
        /// </summary>
        public static string GetLetterString(string letters)
        {
            string s = (letters ?? string.Empty).Trim().ToUpperInvariant();
            if (s.Length == 0 || !s.All(c => c >= 'A' && c <= 'Z'))
                return "A";
            int n = 0;
            foreach (char c in s)
                n = n * 26 + (c - 'A' + 1);
            return GetIntToString((n + 1).ToString());
        }

        #endregion

        #region 其他

        /// <summary>True when the text is a GUID (with or without braces and dashes).</summary>
        public static bool IsGuid(string str)
        {
            Guid g;
            return !string.IsNullOrWhiteSpace(str) && Guid.TryParse(str.Trim(), out g);
        }

        /// <summary>
        /// The JSON answer for a refused request: {"bResult":false,"errMsg":msg,"sErrCode":"-1"}.
        /// </summary>
        public static string GetSqlFilterDefaultJObject(string msg)
        {
            JObject o = new JObject
            {
                ["bResult"] = false,
                ["errMsg"] = msg ?? string.Empty,
                ["sErrCode"] = "-1",
            };
            return o.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>This process's id, as text.</summary>
        public static string GetPid()
        {
            using (Process p = Process.GetCurrentProcess())
                return p.Id.ToString();
        }

        /// <summary>True when a process with this name (without ".exe", any case) is running.</summary>
        public static bool ExistPro(string processName)
        {
            if (string.IsNullOrWhiteSpace(processName))
                return false;
            string name = processName.Trim();
            if (name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 4);
            Process[] processes = Process.GetProcessesByName(name);
            try
            {
                return processes.Length > 0;
            }
            finally
            {
                foreach (Process p in processes)
                    p.Dispose();
            }
        }

        /// <summary>Opens the web management site (any address) in the default browser.</summary>
        public static bool OpenWebMgr(string url)
        {
            return Utils.OpenUrl(url);
        }

        #endregion

        #region 界面 (thread-safe)

        private static void OnUiThread(Control control, Action action)
        {
            if (control == null || control.IsDisposed)
                return;
            if (control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }

        /// <summary><see cref="Utils.SetText(Control, string)"/>.</summary>
        public static void SetText(Control control, string text) { Utils.SetText(control, text); }

        /// <summary><see cref="Utils.SetText(ToolStripItem, string)"/>.</summary>
        public static void SetText(ToolStripItem item, string text) { Utils.SetText(item, text); }

        /// <summary>Shows or hides a control from any thread.</summary>
        public static void SetVisible(Control control, bool visible)
        {
            OnUiThread(control, () => control.Visible = visible);
        }

        /// <summary>Enables or disables a control from any thread.</summary>
        public static void SetEnabled(Control control, bool enabled)
        {
            OnUiThread(control, () => control.Enabled = enabled);
        }

        /// <summary>
        /// Sets Checked on a check box, radio button or any control with a bool Checked property,
        /// from any thread.
        /// </summary>
        public static void SetChecked(Control control, bool isChecked)
        {
            OnUiThread(control, () =>
            {
                CheckBox box = control as CheckBox;
                if (box != null)
                {
                    box.Checked = isChecked;
                    return;
                }
                RadioButton radio = control as RadioButton;
                if (radio != null)
                {
                    radio.Checked = isChecked;
                    return;
                }
                PropertyInfo p = control.GetType().GetProperty("Checked", typeof(bool));
                if (p != null && p.CanWrite)
                    p.SetValue(control, isChecked, null);
            });
        }

        /// <summary>Closes a form from any thread.</summary>
        public static void Close(Form form)
        {
            OnUiThread(form, form.Close);
        }

        /// <summary>Adds an item to a combo box from any thread.</summary>
        public static void CboAddItem(ComboBox comboBox, object item)
        {
            OnUiThread(comboBox, () => comboBox.Items.Add(item));
        }

        #endregion
    }
}
