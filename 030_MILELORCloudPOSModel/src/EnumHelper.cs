using System;
using System.ComponentModel;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace MILELOR.Cloud.POS.Model
{
    public static class EnumHelper
    {
        public static string GetEnumDesc(System.Enum enumValue)
        {
            string str = MILELOR.Utility.Utils.ToStringEx(enumValue);
            System.Reflection.FieldInfo field = enumValue.GetType().GetField(str);
            if (field == null)
                return str;
            // Without a Description attribute, the enum name itself is returned.
            object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);    
            if (objs.Length == 0)    
                return str;    
            // Only the first Description attribute found is used.
            DescriptionAttribute da = (DescriptionAttribute)objs[0];    
            return da.Description;
        }

        /// <summary>
        /// Enum.GetNames with one name for each value, the first member declared with it (the
        /// aliases added since come after it), in Enum.GetNames's order.
        /// </summary>
        public static string[] GetNames(Type enumType)
        {
            return System.Enum.GetValues(enumType).Cast<object>().Distinct().Select(v => MILELOR.Utility.Utils.ToStringEx(v)).ToArray();
        }
    }
}
