using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace MILELOR.Cloud.POS.Model
{
    public static class EnumHelper
    {
        public static string GetEnumDesc(System.Enum enumValue)
        {
            string str = enumValue.ToString();
            System.Reflection.FieldInfo field = enumValue.GetType().GetField(str);
            // Without a Description attribute, the enum name itself is returned.
            object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);    
            if (objs.Length == 0)    
                return str;    
            // Only the first Description attribute found is used.
            DescriptionAttribute da = (DescriptionAttribute)objs[0];    
            return da.Description;
        }
    }
}
