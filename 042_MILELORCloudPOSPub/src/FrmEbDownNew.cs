// FrmEbDownNew (Cloud POS): the scale download the sale screens open instead of FrmEbDown when
// setupOpSet.IsOpenPL is on (064 FrmMain family, 055). No part tells it apart from FrmEbDown: it
// is that screen under the newer name.
namespace MILELOR.Cloud.POS.Pub
{
    public class FrmEbDownNew : FrmEbDown
    {
    }
}
