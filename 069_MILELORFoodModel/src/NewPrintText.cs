/*
 * Carries one piece of text to print with its font, horizontal position, wrap and print flags,
 * size-tier name and group name; softid and branch_no are copied from SysParam when each instance
 * is constructed.
 */
using System.Drawing;

namespace MILELOR.Food.Model
{
    public class NewPrintText
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        public string text { get; set; }                       //打印文本
        public Font Typeface { get; set; }                  //字体
        public float X { get; set; }                           //X坐标
        public bool Wrap { get; set; }                        //自动换行
        public string TypeName { get; set; }                //字体大中小
        public bool IsPrint { get; set; }                     //是否打印
        public string groupText { get; set; }               //菜品所属组名称
        public decimal? addcount { get; set; }
    }
}
