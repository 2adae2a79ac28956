/*
 * Models numbered text fields of a print layout and renders each one as a tagged string. BLDField
 * takes an optional @NN font-size prefix off its source text, and ToPrintStr writes the field ID,
 * an escape font command when a size is set, and then the content. UnitPriceUnit is fixed to ID 21
 * and can append a per-unit suffix such as /100g. Product uses the static ID minimums to number
 * its text and date fields.
 */
using System;

namespace TalriFen
{
    namespace NORMELOR
    {
        public class BLDField
        {
            public int ID
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public string Content
            {
                get
                {
                    return _content;
                }
                set
                {
                    _content = value;
                }
            }

            public int FontSize
            {
                get
                {
                    return _fontSize;
                }
                set
                {
                    _fontSize = value;
                }
            }

            public BLDField()
            {
            }

            /// <summary>
            /// Copies only the content and the font size; ID keeps its default of 0, so the copy
            /// needs an ID before it is printed.
            /// </summary>
            public BLDField(BLDField field)
            {
                _content = field.Content;
                _fontSize = field.FontSize;
            }

            public BLDField(String strValue)
            {
                try
                {
                    // Null or empty input leaves the content as the empty string and the font size
                    // as 0.
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        int idx = strValue.IndexOf('@');
                        // An @ at position 0 means the next two characters are the font size, so
                        // @24Apples gives size 24 and content Apples. An @ anywhere else is
                        // treated as plain text.
                        if (idx == 0)
                        {
                            _fontSize = Int32.Parse(strValue.Substring(1, 2));
                            _content = strValue.Substring(3);
                        }
                        else
                        {
                            _content = strValue;
                            _fontSize = 0;
                        }
                    }
                }
                catch (Exception)
                {
                    // A short or non-numeric prefix such as @2 or @xyApples throws in Substring or
                    // Parse and ends up here, where the whole string is kept as content with no
                    // font size.
                    _content = strValue;
                    _fontSize = 0;
                }
            }
            public string ToPrintStr()
            {
                String result = "";
                char esc_ch = Convert.ToChar(27);

                // The output is ^[ID; followed by an optional ESC|NNfT and then the content. For
                // example, ID 73, size 24 and content Apples give ^[73; ESC|24fTApples. A size of
                // 0 leaves out the font part.
                result = String.Format("^[{0}; ", _id);
                if (_fontSize != 0)
                {
                    result = result + esc_ch + "|" + _fontSize + "fT";
                }

                result = result + _content;

                return result;
            }

            private string _content = string.Empty;
            private int _fontSize;
            private int _id;

            /// <summary>
            /// These are public, static and writable. Product builds text field IDs from 61 upward
            /// and date field IDs from 27 upward using these minimums.
            /// </summary>
            public static int MIN_TEXT_FILED_ID = 61;    // 61-70 
            public static int MAX_TEXT_FILED_ID = 70;

            public static int MIN_DATE_FILED_ID = 27;      // 27-29
            public static int MAX_DATE_FILED_ID = 29;
        }

        public class UnitPriceUnit : BLDField
        {
            #region ctors
            public UnitPriceUnit()
            {
                ID = 21;
            }

            public UnitPriceUnit(int unit, string unitDesc, double unitPrice, bool isPrintDesc)
            {
                ID = 21;
                // Content is set only for a positive price, formatted with two decimals and the
                // current culture's separators. A zero or negative price leaves the content empty,
                // so only the ID and any suffix are printed.
                if (unitPrice > 0)
                {
                    Content = unitPrice.ToString("N2");
                }
                _unit = unit;
                _unitPrice = unitPrice;
                _unitDesc = unitDesc;
                _isPrintDesc = isPrintDesc;
            }
            #endregion //ctors
            #region public methodm
            /// <summary>
            /// This hides the base method instead of overriding it, so the unit suffix is added
            /// only when the call is made through a UnitPriceUnit reference. For example, price
            /// 1.5, unit 100 and description g give ^[21; 1.50/100g.
            /// </summary>
            new public string ToPrintStr()
            {
                string ret = base.ToPrintStr();
                if (_isPrintDesc)
                {
                    ret = ret + "/" + _unit + _unitDesc;
                }
                return ret;
            }
            #endregion //public methodm
            #region helpers
            public int Unit
            {
                get { return _unit; }
                set { _unit = value; }
            }

            public double UnitPrice
            {
                get
                {
                    return _unitPrice;
                }
                set { _unitPrice = value; }
            }

            public string UnitDescription
            {
                set
                {
                    _unitDesc = value;
                }
            }

            public bool IsPrintDescription
            {
                set
                {
                    _isPrintDesc = value;
                }
            }
            #endregion //helpers
            #region Private Vars
            private int _unit = 100;
            /// <summary>
            /// A price of -10 means no price is set; Product.Price skips it because it only uses
            /// positive unit prices.
            /// </summary>
            private double _unitPrice = -10.0;
            private string _unitDesc = "g";
            private bool _isPrintDesc = true;
            #endregion //Private Vars		
        }
    }
}
