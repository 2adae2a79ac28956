/*
 * Describes one template field: name, text, type code, on/off flag, URL, horizontal offset, font,
 * width, alignment, wrap flag and color.
 */
using System;
using System.Drawing;

namespace MILELOR.Cloud.POS.Model
{
    public class NewPrintTmplate
    {

        public string Name { get; set; }
        public string PrintName { get; set; }
        public int Type { get; set; }
        public bool IsPrint { get; set; }
        public string Url { get; set; }
        public int X { get; set; }
        
        public Font font { get; set; }
        public float Width { get; set; }
        /// <summary>
        /// A template made with the parameterless constructor is left-aligned until this is set.
        /// </summary>
        public Alignment Alignment { get; set; } = Alignment.Left;
        public bool IsWrap { get; set; }
        public Color Color { get; set; }

        public NewPrintTmplate()
        {
        }
        /// <summary>
        /// The copy constructor copies every member except Color, which stays default(Color), the
        /// empty color rather than black. It takes IsWrap from isWrap, which is true unless passed,
        /// and not from item.
        /// </summary>
        public NewPrintTmplate(NewPrintTmplate item,bool isWrap = true)
        {
            this.Name = item.Name;
            this.PrintName = item.PrintName;
            this.Type = item.Type;
            this.IsPrint = item.IsPrint;
            this.Url = item.Url;
            this.X = item.X;
            // Font is a reference type, so the copy shares item's Font instance.
            this.font = item.font;
            this.Width = item.Width;
            this.Alignment = item.Alignment;
            this.IsWrap = isWrap;
        }
    }
}
