/*
 * Declares a contract for commands that take one string input and return a string result.
 */
using Newtonsoft.Json;

namespace MILELOR.Food.Srv.BLL
{
    public interface IBizCommand
    {
        string Run(string criteria);
    }
}
