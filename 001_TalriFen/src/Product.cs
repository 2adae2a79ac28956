/*
 * Holds the data for one printed item: identifiers, barcodes, weights, prices and a set of layout
 * fields. Both constructors end by calling InitBLDFiles, which gives the article text ID 73, the
 * ten text fields IDs 61 to 70, the three date fields IDs 27 to 29 and the time field ID 36.
 * Numeric values default to NO_SHOWN_VALUE (-10), meaning not set. When no positive price is set,
 * Price works one out from the unit prices.
 */
using System;

namespace TalriFen
{
    namespace NORMELOR
    {
        public class Product
        {
            /// <summary>
            /// Marker for unset numbers; Piece uses it too, cast to int.
            /// </summary>
            public const double NO_SHOWN_VALUE = -10.0;

            #region Ctors
            public Product(string pluNumber, string articleTxt,
                string barcode1, string barcode2, double mass, double netWeight,
                double tare, double weight, double price, double unitPrice, UnitPriceUnit unitPriceUnit)
            {
                _pluNum = pluNumber;
                // Replaces the article field created by the field initializer with one parsed from
                // articleTxt, so an @NN prefix sets its font size. Its ID is assigned afterwards
                // in InitBLDFiles.
                _articleText = new BLDField(articleTxt);
                _barcode1 = barcode1;
                _barcode2 = barcode2;
                _mass = mass;
                _netWeight = netWeight;
                _tare = tare;
                _weight = weight;
                _price = price;
                _unitPrice = unitPrice;
                // The caller's object is stored by reference, so later changes made through either
                // reference are visible through both.
                _unitPriceUnit = unitPriceUnit;

                InitBLDFiles();
            }

            /// <summary>
            /// Runs after the field initializers, so the arrays already exist; it fills them with
            /// fresh fields and overwrites anything they held before.
            /// </summary>
            private void InitBLDFiles()
            {
                _articleText.ID = 73;
                for (int i = 0; i < _txtFields.Length; i++)
                {
                    _txtFields[i] = new BLDField();
                    // IDs follow from the array index: index 0 gets 61 and index 9 gets 70, which
                    // matches the array length of 10.
                    _txtFields[i].ID = BLDField.MIN_TEXT_FILED_ID + i;
                }

                for (int i = 0; i < _dateFields.Length; i++)
                {
                    _dateFields[i] = new BLDField();
                    // Indexes 0 to 2 get IDs 27 to 29, with no font size.
                    _dateFields[i].ID = BLDField.MIN_DATE_FILED_ID + i;
                    _dateFields[i].FontSize = 0;
                }

                _timeField.Content = string.Empty;
                _timeField.ID = 36;
            }

            public Product()
            {
                InitBLDFiles();
            }
            #endregion //ctors
            #region Helpers
            public BLDField[] TxtFields
            {
                get
                {
                    return _txtFields;
                }
                // Like DateFields, this replaces the whole array, so the IDs set by InitBLDFiles
                // are lost unless the new fields carry their own.
                set
                {
                    _txtFields = value;
                }
            }

            public BLDField ArticleText
            {
                get
                {
                    return _articleText;
                }
                // Copies the content and font size into the existing field so that its ID of 73 is
                // kept. A null value throws.
                set
                {
                    _articleText.Content = value.Content;
                    _articleText.FontSize = value.FontSize;
                }
            }

            public BLDField[] DateFields
            {
                get
                {
                    return _dateFields;
                }
                set
                {
                    _dateFields = value;
                }
            }

            public BLDField TimeField
            {
                get
                {
                    return _timeField;
                }
                set
                {
                    // Copies into the existing field in the same way as ArticleText, so the ID of
                    // 36 is kept.
                    _timeField.Content = value.Content;
                    _timeField.FontSize = value.FontSize;
                }
            }

            public string PluNum
            {
                get
                {
                    return _pluNum;
                }
                set
                {
                    _pluNum = value;
                }
            }

            public string Barcode1
            {
                get
                {
                    return _barcode1;
                }
                set
                {
                    _barcode1 = value;
                }
            }

            public string Barcode2
            {
                get
                {
                    return _barcode2;
                }
                set
                {
                    _barcode2 = value;
                }
            }

            public double Mass
            {
                get
                {
                    return _mass;
                }
                set
                {
                    _mass = value;
                }
            }

            public double NetWeight
            {
                get
                {
                    return _netWeight;
                }
                set
                {
                    _netWeight = value;
                }
            }

            public double Tare
            {
                get
                {
                    return _tare;
                }
                set
                {
                    _tare = value;
                }
            }

            public double Weight
            {
                get
                {
                    return _weight;
                }
                set
                {
                    _weight = value;
                }
            }

            // When _price is set, UnitPriceUnit won't be reflected nor recalculated
            public double Price
            {
                get
                {
                    // First step of the cascade: an explicit positive price wins, while 0 or a
                    // negative value falls through to the next step.
                    if (_price > 0)
                    {
                        return _price;
                    }
                    // Second step: unit price times weight, rounded to two places; for example,
                    // 2.50 times 0.5 gives 1.25.
                    if (_unitPrice > 0 && _weight >= 0)
                    {
                        // A weight left at the default of -10 is skipped here, as it was never
                        // set.
                        return Math.Round(_unitPrice * _weight, 2);
                    }
                    // Third step: converts the unit price from per Unit to per 1000. For example,
                    // 1.20 per 100 gives 1.2 / 100 * 1000 = 12.00. A Unit of 0 gives infinity
                    // rather than an exception, because the division is done in double.
                    if (_unitPriceUnit.UnitPrice > 0)
                    {
                        return Math.Round(_unitPriceUnit.UnitPrice / _unitPriceUnit.Unit * 1000, 2);
                    }
                    // When no usable price is found anywhere, the result is 0.
                    return 0;
                }
                set
                {
                    // Setting 0 or a negative value makes Price fall back to the derived cascade.
                    _price = value;
                }
            }

            public double UnitPrice
            {
                get
                {
                    return _unitPrice;
                }
                set
                {
                    _unitPrice = value;
                }
            }

            public UnitPriceUnit UnitPriceUnit
            {
                get
                {
                    return _unitPriceUnit;
                }
                set
                {
                    _unitPriceUnit = value;
                }
            }            
            public int Piece
            {
                get
                {
                    return _piece;
                }
                set 
                {
                    _piece = value;
                }
            }
            #endregion //Helpers
            #region Vars
            private BLDField[] _txtFields = new BLDField[10];
            private BLDField[] _dateFields = new BLDField[3];
            private BLDField _timeField = new BLDField();

            private string _pluNum = String.Empty;
            private BLDField _articleText = new BLDField("");
            private string _barcode1 = String.Empty;
            private string _barcode2 = String.Empty;
            private double _mass = NO_SHOWN_VALUE;
            private double _netWeight = NO_SHOWN_VALUE;
            private double _tare = NO_SHOWN_VALUE;
            private double _weight = NO_SHOWN_VALUE;
            private double _price = NO_SHOWN_VALUE;
            private double _unitPrice = NO_SHOWN_VALUE;
            private UnitPriceUnit _unitPriceUnit = new UnitPriceUnit();
            /// <summary>
            /// Piece starts at -10, the marker value cast to int.
            /// </summary>
            private int _piece = (int)NO_SHOWN_VALUE;
            #endregion Vars
        }
    }
}
