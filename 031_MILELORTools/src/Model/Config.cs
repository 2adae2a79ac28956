namespace MILELOR.Tools.Model
{
    /// <summary>
    /// The printer last chosen on the print screens (config.xml in the program folder): the
    /// printer's kind and its name. Written from the screens that save it.
    /// </summary>
    public class Config
    {
        public string PrintDivType { get; set; }

        public string PrintName { get; set; }
    }
}
