using System;

namespace MILELOR.DMSFrame.Entity
{
    /// <summary>
    /// Base of the mapped entities (<see cref="Attributes.TableMappingAttribute"/> on the class,
    /// <see cref="Attributes.ColumnMappingAttribute"/> on its properties).
    /// </summary>
    [Serializable]
    public class BaseEntity
    {
    }
}
