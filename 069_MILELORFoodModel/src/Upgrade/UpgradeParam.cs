/*
 * Holds one settings row with an identifier, value type, value and default kept as strings, plus
 * sys_sort and item_ver. Only softid gets a default, read from SysParam.softId at construction;
 * sys_sort starts at 0 and the strings start null.
 */
namespace MILELOR.Food.Model.Upgrade
{
    public class UpgradeParam : IParam
    {
        public int softid
        {
            get;
            set;
        } = SysParam.softId;

        public string sys_id
        {
            get;
            set;
        }

        public string value_type
        {
            get;
            set;
        }

        public string sys_value
        {
            get;
            set;
        }

        public string sys_default
        {
            get;
            set;
        }

        public int sys_sort
        {
            get;
            set;
        }

        public string item_ver
        {
            get;
            set;
        }
    }
}
