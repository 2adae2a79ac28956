namespace MILELOR.Food.Model
{
    /// <summary>
    /// The address and the ports are held as strings.
    /// </summary>
    public class Config
    {
        public string POSSrvAddr { get; set; }
        public string POSSrvPort { get; set; }
        /// <summary>
        /// IOS or Android Port
        /// </summary>
        public string IOSAndroidPort { get; set; }
    }
}
