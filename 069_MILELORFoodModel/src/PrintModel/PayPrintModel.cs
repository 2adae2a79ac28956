/*
 * Carries the settings for one pay printout; PaySize starts at 80, every bool flag starts false,
 * and the string and int fields keep their type defaults until set.
 */
namespace MILELOR.Food.Model.PrintModel
{
    public class PayPrintModel
    {
        public int softid { get; set; }
        public string branch_jg { get; set; }

        public int PaySize { get; set; } = 80;
        public bool ItemGroup { get; set; } = false;

        public string print_no { get; set; }

        public string print_style { get; set; }

        public string print_text { get; set; }

        public int print_len { get; set; }
        public bool PrintRealDeskName { get; set; } = false;

        public bool ItemNameNoLinefeed { get; set; } = false;

        public bool SomeColNameqty { get; set; } = false;
    }
}
