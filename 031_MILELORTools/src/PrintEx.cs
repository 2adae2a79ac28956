namespace MILELOR.Tools
{
    /// <summary>
    /// One grid column offered for import or export: the column's field name, the header text
    /// shown for it, its width and whether it starts ticked. Written from its callers (the
    /// barcode and label screens and FrmPrintIpBarCode).
    /// </summary>
    public class PrintEx
    {
        public PrintEx(string fieldName, string fieldValue)
        {
            FieldName = fieldName;
            FieldValue = fieldValue;
        }

        public PrintEx(string fieldName, string fieldValue, int length, bool isChecked)
        {
            FieldName = fieldName;
            FieldValue = fieldValue;
            Length = length;
            IsChecked = isChecked;
        }

        public string FieldName { get; set; }

        public string FieldValue { get; set; }

        public int Length { get; set; }

        public bool IsChecked { get; set; }
    }
}
