using System;

namespace MILELOR.DMSFrame.Entity.Attributes
{
    /// <summary>
    /// The column a property maps to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ColumnMappingAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
