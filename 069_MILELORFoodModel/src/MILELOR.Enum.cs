/*
 * Provides enum helpers and code-to-label lookups. GetDescription returns an enum value's
 * DescriptionAttribute text, falling back to the name string, and BizPrintType.GetDesc routes
 * PrintType values, given as an enum or an int, through it. ToEnum turns a byte or int into an
 * enum of type T, and DeskStateName maps two-character desk status codes to Chinese labels.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// Enums
    /// </summary>
    public static class Enums
    {

        /// <summary>
        /// 得到枚举的具体信息
        /// </summary>
        /// <param name="en"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum en)
        {
            //先获取类型的RuntimeTypeHandle，然后返回运行时的Type  
            Type type = en.GetType();

            //获取指定名称的命名的成员信息，即MemberInfo
            //获得枚举 指定常量和MemberInfo的自定义属性  
            MemberInfo[] memInfo = type.GetMember(MILELOR.Utility.Utils.ToStringEx(en));

            //如果取得MermberInfo 不为空，并且有自定义属性的，则继续获得第一个自定义属性的值  
            if (memInfo != null && memInfo.Length > 0)
            {
                // Only attributes declared directly on the member are read, and only the first one
                // is used if there are several.
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                //判断是否有自定义属性

                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }
            // Reached when no member matches that name or the member has no DescriptionAttribute;
            // the name string itself is then returned.
            return MILELOR.Utility.Utils.ToStringEx(en);
        }

        /// <summary>
        /// byte 转 枚举
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="en"></param>
        /// <returns></returns>
        public static T ToEnum<T>(T enumType, byte en)
        {
            // The enumType argument only fixes T and its value is ignored. Enum.ToObject accepts
            // numbers with no named member, so 9 becomes (T)9 without error; it throws
            // ArgumentException if T is not an enum type.
            T dealType = (T)Enum.ToObject(typeof(T), en);
            return dealType;
        }
        /// <summary>
        /// int 转 枚举
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="en"></param>
        /// <returns></returns>
        public static T ToEnum<T>(T enumType, int en)
        {
            T dealType = (T)Enum.ToObject(typeof(T), en);
            return dealType;
        }
    }
    /// <summary>
    /// 台号状态
    /// </summary>
    public static class DeskStateName
    {
        public static string GetDeskName(string desk_status)
        {
            // Matching is exact and case-sensitive: null or an unknown code such as "fc" falls to
            // default and yields an empty string.
            switch (desk_status)
            {
                case "00":
                    return "禁用";
                case "BB":
                    return "埋单";
                case "BC":
                    return "开台";
                case "BR":
                    return "预定";
                case "FC":
                    return "点菜";
                case "FD":
                    return "空脏";
                case "FM":
                    return "停用";
                case "JC":
                    return "就餐";
                case "JH":
                    return "叫号";
                default:
                    return string.Empty;
            }
        }
    }
    /// <summary>
    /// 不同类型打印不同样子
    /// </summary>
    public class BizPrintType
    {
        public static string GetDesc(int value)
        {

            // An int with no PrintType member still converts, and then gets the same fallback as
            // any value that has no description.
            return (Enums.GetDescription((PrintType)Enum.ToObject(typeof(PrintType), value)));
        }
        public static string GetDesc(PrintType value)
        {
            return (Enums.GetDescription(value));
        }

    }

 
}
