/*
 * Declares an empty business class with no members or behaviour.
 */
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class BizPosPrice
    {
    }
}
