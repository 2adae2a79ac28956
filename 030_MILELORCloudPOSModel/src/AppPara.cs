/*
 * Exposes one static integer setting that the whole process shares.
 */
using System.ComponentModel.DataAnnotations;


namespace MILELOR.Cloud.POS.Model
{
    public class AppPara
    {
        public static int PosMainStyle { get; set; }
    }
}
