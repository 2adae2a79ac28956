using System;
using System.Globalization;

namespace MILELOR.Utility
{
    /// <summary>
    /// The extension forms of ToInt: <c>PrintLabel.Project.ToInt()</c> and
    /// <c>(qty * 10000).ToInt()</c>. They live outside <see cref="Utils"/> so that the static
    /// <see cref="Utils.ToInt(object, int?)"/> (which returns int?, null for bad input) is the only
    /// candidate for <c>Utils.ToInt(x)</c>.
    /// </summary>
    public static class IntExtensions
    {
        /// <summary>An enum's numeric value (0 for null).</summary>
        public static int ToInt(this System.Enum value)
        {
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A decimal rounded 四舍五入 to an int (0 when out of the int range).</summary>
        public static int ToInt(this decimal value)
        {
            return Utils.ToIntEx(value);
        }
    }
}
