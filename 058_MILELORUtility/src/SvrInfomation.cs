/*
 * Holds a service's name, description, path and state as plain strings.
 */
namespace MILELOR.Utility
{
    public class SvrInfomation
    {
        public string SvrName { get; set; }
        public string SvrDescription { get; set; }
        public string SvrPath { get; set; }
        public string SvrState { get; set; }
    }
}
