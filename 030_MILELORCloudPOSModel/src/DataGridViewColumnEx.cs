namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 表格列设置
    /// </summary>
    public class DataGridViewColumnEx
    {
        private bool _show = true;
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int Sort { get; set; }
        public int Weight { get; set; }
        public bool Show { get { return _show; } set { _show = value; } }
    }
}
