/*
 * Pairs a nullable softid with a list of UpItemDiscount entries, each entry carrying sheet,
 * branch, number and barcode strings plus a print_num count. Both classes are plain get/set
 * holders with no validation. No constructor creates the list, so itemZkList is null until a
 * caller assigns one.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
     public class UpItemDiscountParam
    {
         private Nullable<Int32> _softid;
         private List<UpItemDiscount> _itemZkList;


         public Nullable<Int32> softid
         {
             get
             {
                 return _softid;
             }
             set
             {
                 _softid = value;
             }
         }

         public List<UpItemDiscount> itemZkList
         {
             get
             {
                 return _itemZkList;
             }
             set
             {
                 // The setter keeps the caller's List reference, so later Add or Remove calls on
                 // that list are visible through this property and vice versa.
                 _itemZkList = value;
             }
         }
         

    }


     public class UpItemDiscount
     {
         private String _sheetNo;
         private String _branchNo;
         private String _number;
         private String _barcode;
         private int _print_num;

         public String sheetNo
         {
             get
             {
                 return _sheetNo;
             }
             set
             {
                 _sheetNo = value;
             }
         }

         public String branchNo
         {
             get
             {
                 return _branchNo;
             }
             set
             {
                 _branchNo =value;
             }
         }

         public String number
         {
             get
             {
                 return _number;
             }
             set
             {
                 _number = value;
             }
         }


         public String barcode
         {
             get
             {
                 return _barcode;
             }
             set
             {
                 _barcode = value;
             }
         }

         public int print_num
         {
             get
             {
                 return _print_num;
             }
             set
             {
                 // print_num accepts any int, including zero or negative, and reads 0 when never
                 // set.
                 _print_num = value;
             }
         }

     }
}
