using System;

namespace MILELOR.DMSFrame.Entity.Attributes
{
    /// <summary>
    /// The table an entity class maps to, its key column and its default sort.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TableMappingAttribute : Attribute
    {
        public string Name { get; set; }

        public string PrimaryKey { get; set; }

        public string DefaultOrderBy { get; set; }
    }
}
