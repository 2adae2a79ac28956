using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// A grid check box cell that takes its column's TrueValue and FalseValue as .NET's does: a click commits
    /// TrueValue or FalseValue, and a cell holding either is drawn and toggled as ticked or unticked. Mono's cell
    /// commits a click as a bool and draws and toggles only a bool (or CheckState) value, so a cell holding TrueValue
    /// showed unticked and a click ticked it again.
    /// </summary>
    public class CheckBoxCellEx : DataGridViewCheckBoxCell
    {
        // Set while the base cell draws or toggles, which then reads TrueValue and FalseValue as bools.
        private bool asBool;

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is bool && TrueValue != null && FalseValue != null) return (bool)formattedValue ? TrueValue : FalseValue;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        protected override object GetValue(int rowIndex)
        {
            object value = base.GetValue(rowIndex);
            if (asBool && value != null && value.Equals(TrueValue)) return true;
            if (asBool && value != null && value.Equals(FalseValue)) return false;
            return value;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            AsBool(() => base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts));
        }

        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            AsBool(() => base.OnContentClick(e));
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            AsBool(() => base.OnKeyUp(e, rowIndex));
        }

        public override void PrepareEditingCellForEdit(bool selectAll)
        {
            AsBool(() => base.PrepareEditingCellForEdit(selectAll));
        }

        private void AsBool(Action action)
        {
            bool was = asBool;
            asBool = true;
            try
            {
                action();
            }
            finally
            {
                asBool = was;
            }
        }
    }
}
