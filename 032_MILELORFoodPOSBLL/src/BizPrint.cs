/*
 * Builds the rows of two printed POS receipts as lists of NewPrintText and hands them to
 * Printer.Print: a transaction summary grouped by cashier, and a sales-return slip. Both methods
 * read shared settings from PosConfig.PosInstance.PrintSetup and SysParam, build all their lists
 * locally, and keep no state between calls. Header rows are always flagged printable, while most
 * later rows take the IsPosInvoke setting instead. Any exception thrown while building or printing
 * is logged and turned into a false result, with its message copied into errMsg. The two padding
 * helpers grow a string one space at a time until Print.GetSubString reports the wanted length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;
using System.Drawing;

namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        /// <summary>
        /// 向右补齐
        /// </summary>
        /// <param name="key"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string FillRight(string key, int len)
        {
            // Padding is measured with Print.GetSubString rather than string.Length, so the target
            // len is in whatever units that measure returns.
            string _value = key;
            string _fillchar = " ";
            int _len = Print.GetSubString(_value);
            // A string already at or beyond len is returned unchanged and never cut down.
            if (_len >= len) return _value;
            // The loop re-measures after every added space instead of counting spaces, so it stops
            // at the first point where the measure reaches len.
            for (int i = _len; i < len; ) { _value += _fillchar; i = Print.GetSubString(_value); }

            return _value;
        }

        /// <summary>
        /// 向左补齐
        /// </summary>
        /// <param name="key"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string FillLeft(string key, int len)
        {
            string _value = key;
            string _fillchar = " ";
            int _len = Print.GetSubString(_value);
            if (_len >= len) return _value;
            // Same loop as FillRight, except each space is put in front, so the text ends up
            // right-aligned within len.
            for (int i = _len; i < len; ) { _value = _fillchar + _value; i = Print.GetSubString(_value); }
            return _value;
        }

        /// <summary>
        /// data maps each cashier key to that cashier's pay entries (pay key to amount text), and
        /// dic maps pay keys to display names. Returns Printer.Print's result, or false if an
        /// exception was caught. errMsg is not cleared first, so on success it holds whatever
        /// Printer.Print leaves in it.
        /// </summary>
        public bool PrintTotCash(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> data, System.Collections.Generic.Dictionary<string, string> dic, string startDate, string endDate, string dealNo, ref string errMsg)
        {
            bool _isOk = false;
            // Read once, so every row built below uses the same IsPosInvoke value.
            bool IsPosInvoke = PosConfig.PosInstance.PrintSetup.IsPosInvoke;
            string _grid = " ";
            string _prestr = string.Empty;
            List<MILELOR.Food.Model.NewPrintText> lstPrint = new List<MILELOR.Food.Model.NewPrintText>();
            Font printFont = new Font("宋体", 9);
            try
            {
                // Title and branch name rows set X = -1 and IsPrint = true, so they do not depend
                // on IsPosInvoke.
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, X = -1, Typeface = printFont, TypeName = "title", IsPrint = true, text = "交易汇总表" });
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, X = -1, Typeface = printFont, TypeName = "branchNo", IsPrint = true, text = SysParam.branch_name });
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "startDate", IsPrint = true, text = "日"+_grid.PadLeft(2, ' ')+"期：" + startDate });
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "endDate", IsPrint = true, text = _grid.PadLeft(4, ' ') + "至：" + endDate });
                // A null dealNo becomes an empty string and others are trimmed, so a blank or
                // whitespace-only shift number leaves out the shift line.
                dealNo = string.IsNullOrEmpty(dealNo) ? "" : dealNo.Trim();
                if (dealNo != "")
                {
                    lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "deal", IsPrint = true, text = "当班号：" + dealNo });
                }
                
               

                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Typeface = printFont, TypeName = string.Empty, Wrap = true, IsPrint = true, text = "-----------------------------" });
                decimal totcount = 0;
                decimal tot = 0;
                // Each outer entry gives one cashier block: a name and amount row for each pay
                // entry, then a subtotal framed by two separators.
                foreach (var kvp in data)
                {
                    // Reset per cashier so each subtotal covers only that cashier's entries, while
                    // tot keeps the running grand total.
                    totcount = 0;
                    foreach (var _item in kvp.Value)
                    {
                        // The pay name comes from dic when the key is there. Otherwise it is cut
                        // out of the key itself.
                        if (dic.ContainsKey(_item.Key))
                        {
                            _prestr=dic[_item.Key];
                        } else
                        {
                            // Drops the first 3 and last 2 characters, e.g. a 10-character key
                            // yields characters 3 to 7. A key shorter than 5 characters throws
                            // here, which the catch turns into a false result.
                            _prestr=_item.Key.Substring(3,_item.Key.Length-5);
                        }
                        lstPrint.Add(new MILELOR.Food.Model.NewPrintText { text = _prestr, Typeface = printFont, TypeName = "payName", Wrap = true, IsPrint = IsPosInvoke });
                        lstPrint.Add(new MILELOR.Food.Model.NewPrintText { text = _item.Value, Typeface = printFont, TypeName = "payAmt", Wrap = false , IsPrint = IsPosInvoke});
                        // The amount is printed as the raw text but added through Utils.ToDecimal,
                        // so the subtotal is the sum of the converted values.
                        totcount += Utils.ToDecimal(_item.Value);
                    }
                    // From here on, rows use IsPrint = IsPosInvoke instead of true.
                    lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Typeface = printFont, TypeName = string.Empty, Wrap = true, IsPrint = IsPosInvoke, text = "-----------------------------" });
                    lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "subtotal", IsPrint = IsPosInvoke, text = "收银员：" + kvp.Key + "      小计：" + totcount.ToString("0.00") });
                    lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Typeface = printFont, TypeName = string.Empty, Wrap = true, IsPrint = IsPosInvoke, text = "-----------------------------" });
                    tot += totcount;
                }
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "total", IsPrint = IsPosInvoke, text = "合计：" + tot.ToString("0.00") });
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "markMan", IsPrint = IsPosInvoke, text = "制单人：" + SysParam.operName });
                lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { Wrap = true, Typeface = printFont, TypeName = "printdate", IsPrint = IsPosInvoke, text = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });

               
                


                // Two trailing ".\n" rows are added after the print date.
                for (int i = 0; i < 2; i++)
                {
                    lstPrint.Add(new MILELOR.Food.Model.NewPrintText() { text = ".\n", Typeface = printFont, Wrap = true });
                }



                // The whole list is sent in one call, so nothing is printed until every row has
                // been built.
                _isOk = Printer.Print(lstPrint,ref errMsg);
            }
            catch (Exception ex)
            {
                // The log is tagged with the runtime type of this object.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                errMsg = ex.Message;
            }

            return _isOk;
        }

        /// <summary>
        /// 打印【退货单数据】
        /// </summary>
        /// <param name="posSale"></param>
        public bool PrintBackBillData(PosSaleParam posSale,ref string errMsg)
        {
            // Unlike PrintTotCash, errMsg is cleared up front, so a stale message cannot survive a
            // successful run.
            errMsg = string.Empty;
            bool _isOk = false;
            bool IsPosInvoke = PosConfig.PosInstance.PrintSetup.IsPosInvoke;
            var lstPrint = new List<MILELOR.Food.Model.NewPrintText>();
            List<NewPrintText> lstBody = new List<NewPrintText>();
            List<NewPrintText> lstFoot = new List<NewPrintText>();
            Font normalFont;
            Font boldFont;
            // Default width passed to Printer.Print. It is replaced below only when a bill
            // template is set up.
            int fmtlen = 32;
            try
            {
                normalFont = new Font("宋体", 10);
                boldFont = new Font("宋体", 10, FontStyle.Bold);

                #region 格式化打印模板
                // On a dictionary, FirstOrDefault yields a default pair with a null Value when no
                // key matches the configured BillOfAccountsName. The null-conditional Count check
                // below then treats that as "no template".
                var payKvp = NewStaPrint.DicBillOfAccounts.FirstOrDefault(x => x.Key == PosConfig.PosInstance.PrintSetup.BillOfAccountsName);
                var payTemplates = payKvp.Value;
                // Only a matching, non-empty template list switches the width to
                // NewStaPrint.PayPrint_len.
                if (payTemplates?.Count > 0)
                {
                    fmtlen = NewStaPrint.PayPrint_len;
                }
                #endregion

                #region 表头
                // Header rows go in lstPrint, item rows in lstBody and totals in lstFoot. All
                // three are passed separately to Printer.Print together with fmtlen.
                lstPrint.Add(new NewPrintText() { text = "销售退货单", Wrap = true, X = -1, Typeface = boldFont, TypeName = "title", IsPrint = true });
                //厂家名称
                var corpName = BizSystem.GetValue("1001", false);
                // The corporation-name subtitle from system value "1001" is printed only when it
                // is not blank.
                if (!string.IsNullOrWhiteSpace(corpName))
                {
                    lstPrint.Add(new NewPrintText()
                    {
                        text = corpName,
                        Wrap = true,
                        X = -1,
                        Typeface = boldFont,
                        TypeName = "subtitle",
                        IsPrint = true
                    });
                }
                // The table-number row needs both a non-blank dr_no and the IsPrintDeskNo setting.
                if (!string.IsNullOrWhiteSpace(posSale.master.dr_no))
                {
                    if (PosConfig.PosInstance.PrintSetup.IsPrintDeskNo)
                    {                       
                        lstPrint.Add(new NewPrintText() { text = string.Format("餐牌号：{0}", posSale.master.dr_no), Wrap = true, Typeface = normalFont, TypeName = "dr_no", IsPrint = true });
                    }
                    
                }
                // Uses the logged-in operator id from SysParam and the machine number stored on
                // the sale.
                lstPrint.Add(new NewPrintText() { text = "工号：" + SysParam.operId + "      机号：" + posSale.master.jh_no, Wrap = true, Typeface = normalFont, TypeName = "jh", IsPrint = true });
                lstPrint.Add(new NewPrintText() { text = "单号：" + posSale.master.sheet_no, Wrap = true, Typeface = normalFont, TypeName = "sheetNo", IsPrint = true });
                #endregion

                #region 表体
                // The first pass over details fills the totals and the IsPrint_XL flag. The second
                // pass then prints rows using them.
                int _rowIndex = posSale.details.Count;
                lstBody.Add(new NewPrintText() { text = "================================================", Typeface = normalFont, TypeName = string.Empty, Wrap = true, IsPrint = true });
                int _index = 1;
                decimal _yh = 0; // 优惠金额（客户看到的金额，不是实际金额）
                decimal _totAmt = 0;
                decimal _xlAmt = 0;
                bool IsPrint_XL = false;
                bool IsAdsuit = true;// 当前商品在小票上打印细料
                // The first pass adds real_amt plus add_amt for each detail line (xl_flag "1") and
                // real_amt for each qualifying regular item. The sum is printed as the amount on
                // the single banquet row.
                decimal _total_detailcsAmt_diff_is_detaile0 = 0; // 如果配置了【细料在俩种情况下，上层金额与下层一致】需要将【差额】补加到主项上
                decimal? _tasteAmt = 0;

                #region 计算优惠金额
                // Covers every detail, including returned or zero-quantity lines that the printing
                // pass skips, so these sums can include lines that are never printed.
                foreach (MILELOR.Food.Model.pos_detail _item in posSale.details)
                {
                    // Set once any detail line exists. It allows at most one banquet row, because
                    // the printing pass clears it after writing that row.
                    if (_item.xl_flag == "1")
                    {
                        IsPrint_XL = true;
                    }

                    decimal _qty = _item.Actual_Qty();

                    // ★ 优惠金额，计算基础（过程中，不用考虑当前商品是否打印细料）
                    if (_item.xl_flag == "1")
                    {
                        // For a detail line with real_amt 10 and add_amt 2, each of the three sums
                        // grows by 12.
                        _yh += (Utils.ToDecimal(_item.real_amt) + Utils.ToDecimal(_item.add_amt));// 仅仅用于输出结果，不做业务处理
                        _xlAmt += (Utils.ToDecimal(_item.real_amt) + Utils.ToDecimal(_item.add_amt));//细料 在小票的合计没有算进去
                        _total_detailcsAmt_diff_is_detaile0 += (Utils.ToDecimal(_item.real_amt) + Utils.ToDecimal(_item.add_amt));
                    }
                    else
                    {
                        // Regular items count only with a nonzero item_id, an item_flag other than
                        // "03" and a spec_type other than "40". _yh takes org_prc times quantity,
                        // while the banquet sum takes real_amt.
                        if (Utils.ToIntEx(_item.item_id) != 0 && _item.item_flag != "03" && _item.spec_type != "40")
                        {
                            _yh += (_item.org_prc ?? 0) * _qty;
                            _total_detailcsAmt_diff_is_detaile0 += Utils.ToDecimal(_item.real_amt);
                        }
                    }
                }
                #endregion

                // Ordering by xl_flag descending is a string sort, so lines with "1" come before
                // "0", and null comes last.
                foreach (MILELOR.Food.Model.pos_detail _item in posSale.details.OrderByDescending(x => x.xl_flag))
                {
                    decimal _qty = _item.Actual_Qty();// 用于输出结果，不是真实的
                    // Lines with any returned quantity, with a null or non-positive sub_qty, or
                    // with spec_type "40" print nothing.
                    if (_item.ret_qty > 0) continue;
                    if ((_item.sub_qty ?? 0) <= 0) continue;

                    #region 过滤掉，规格小类为“40”的
                    if (_item.spec_type == "40")
                    {
                        continue;
                    }
                    #endregion

                    // The unit label is item_size, falling back to unit_no, with a "/" in front
                    // only when one of them is non-blank. For example, unit "kg" shows quantity 2
                    // as "-2/kg".
                    string _unitName = Utils.ToStringEx(_item.item_size);
                    if (string.IsNullOrWhiteSpace(_unitName))
                    {
                        _unitName = Utils.ToStringEx(_item.unit_no);
                    }
                    _unitName = string.IsNullOrWhiteSpace(_unitName) ? _unitName : "/" + _unitName;

                    #region 衍生细料项，父级类菜（是一行）
                    // IsAdsuit is set to true above and never changed, so this depends only on
                    // is_itemcs not being "0".
                    bool IsDetailcs = _item.is_itemcs != "0" && IsAdsuit;
                    #region 宴席标记行
                    // The banquet row goes just before the first printed item with is_itemcs not
                    // "0", and only if any detail line exists. Its price is "0", its quantity "1"
                    // and its amount the banquet sum. These rows set no IsPrint.
                    if (IsDetailcs && IsPrint_XL)
                    {
                        lstBody.Add(new NewPrintText { text = _index.ToString() + " 宴席菜品", Typeface = normalFont, TypeName = "itemName", Wrap = true });
                        lstBody.Add(new NewPrintText { text = "0", Typeface = normalFont, TypeName = "itemPrc", Wrap = true });
                        lstBody.Add(new NewPrintText { text = "1", Typeface = normalFont, TypeName = "itemQty", Wrap = false });
                        lstBody.Add(new NewPrintText { text = BizCommon.FormatPrice(_total_detailcsAmt_diff_is_detaile0), Typeface = normalFont, TypeName = "itemAmt", Wrap = false });
                        IsPrint_XL = false;
                    }
                    #endregion

                    // Detail lines print their name (tmpitem_name if set) with price and amount
                    // "0.00" and a negated quantity. Only the regular-item branch advances _index,
                    // so a detail line shares its number with the next regular item.
                    if (_item.xl_flag == "1")
                    {
                        var _englishName = _item.item_name;
                        if (!string.IsNullOrEmpty(_item.tmpitem_name))
                        {
                            _englishName = _item.tmpitem_name;
                        }

                        lstBody.Add(new NewPrintText { text = _index.ToString() + " " + _englishName, Typeface = normalFont, TypeName = "itemName", Wrap = true });
                        lstBody.Add(new NewPrintText { text = "0.00", Typeface = normalFont, TypeName = "itemPrc", Wrap = true, IsPrint = IsPosInvoke });
                        lstBody.Add(new NewPrintText { text = "-" + Utils.ToStringEx(_qty) + _unitName, Typeface = normalFont, TypeName = "itemQty", Wrap = false, IsPrint = IsPosInvoke });
                        lstBody.Add(new NewPrintText { text = "0.00", Typeface = normalFont, TypeName = "itemAmt", Wrap = false, IsPrint = IsPosInvoke });

                        // A gift quantity adds a separate "赠送" row, with its own negated quantity
                        // and zero price and amount.
                        if (_item.give_qty > 0)
                        {

                            lstBody.Add(new NewPrintText { text = "   赠送:", Typeface = normalFont, TypeName = "itemName", Wrap = true });
                            lstBody.Add(new NewPrintText { text = "0.00", Typeface = normalFont, TypeName = "itemPrc", Wrap = true, IsPrint = IsPosInvoke });
                            lstBody.Add(new NewPrintText { text = "-" + Utils.ToStringEx(_item.give_qty) + _unitName, Typeface = normalFont, TypeName = "itemQty", Wrap = false, IsPrint = IsPosInvoke });
                            lstBody.Add(new NewPrintText { text = "0.00", Typeface = normalFont, TypeName = "itemAmt", Wrap = false, IsPrint = IsPosInvoke });
                        }
                    }
                    else
                    {
                        // GetPrice returns the price text to print and writes a per-unit value
                        // into _itemEntry. That value times quantity goes into the running sums
                        // and into the printed amount.
                        decimal _itemEntry = 0;
                        string _itemPrc = GetPrice(posSale, IsAdsuit, _item, ref _itemEntry);
                        _totAmt += _itemEntry * _qty;
                        _yh += _itemEntry * _qty;
                        // The "[赠]" prefix is added for give_flag 1, but a non-empty tmpitem_name
                        // replaces the whole name, including that prefix.
                        var _englishName = _item.give_flag == 1 ? "[赠]" + _item.item_name : _item.item_name;
                        if (!string.IsNullOrEmpty(_item.tmpitem_name))
                        {
                            _englishName = _item.tmpitem_name;
                        }
                        _englishName = _index.ToString() + " " + _englishName;
                        lstBody.Add(new NewPrintText { text = _englishName, Typeface = normalFont, TypeName = "itemName", Wrap = true, IsPrint = IsPosInvoke });
                        lstBody.Add(new NewPrintText { text = BizCommon.FormatPrice(Utils.ToDecimal(_itemPrc)), Typeface = normalFont, TypeName = "itemPrc", Wrap = true, IsPrint = IsPosInvoke });
                        lstBody.Add(new NewPrintText { text = "-" + Utils.ToStringEx(_qty) + _unitName, Typeface = normalFont, TypeName = "itemQty", Wrap = false, IsPrint = IsPosInvoke });
                        // The amount printed is the negated sum of real_amt and _itemEntry times
                        // quantity. For example, real_amt 20, _itemEntry 1.5 and quantity 2 give
                        // "-" plus the formatted 23.
                        lstBody.Add(new NewPrintText { text = "-" + BizCommon.FormatPrice(Utils.ToDecimal(_item.real_amt) + _itemEntry * _qty), Typeface = normalFont, TypeName = "itemAmt", Wrap = false, IsPrint = IsPosInvoke });

                        #region 细料
                        //[细料]
                        if (IsDetailcs)
                        {
                            // Each child row prints the name indented, leaves price and amount
                            // empty and shows only a negated quantity.
                            foreach (var _child in _item.posDetails)
                            {
                                // The child quantity is cs_qty (0 when null) times the child's own
                                // sub_qty if positive, otherwise times the parent quantity. For
                                // example, cs_qty 2 with child sub_qty 3 gives 6, and with child
                                // sub_qty 0 and parent quantity 2 gives 4.
                                decimal _totcsQty = _child.cs_qty == null ? 0 : Utils.ToDecimal(_child.cs_qty);
                                if (_child.sub_qty > 0) _totcsQty = _totcsQty * _child.sub_qty;//这里计算细料数量的特殊转换处理
                                else _totcsQty = _totcsQty * _qty;
                                lstBody.Add(new NewPrintText { text = "   " + _child.child_name, Typeface = normalFont, TypeName = "itemName", Wrap = true, IsPrint = IsPosInvoke });
                                lstBody.Add(new NewPrintText { text = "", Typeface = normalFont, TypeName = "itemPrc", Wrap = false, IsPrint = IsPosInvoke });
                                lstBody.Add(new NewPrintText { text = "-" + Utils.ToStringEx(_totcsQty), Typeface = normalFont, TypeName = "itemQty", Wrap = false, IsPrint = IsPosInvoke });
                                // The surcharge uses add_range times child sub_qty times parent
                                // quantity when the child sub_qty is positive. For example,
                                // add_range 1, sub_qty 3 and quantity 2 give 6, or add_range times
                                // quantity otherwise.
                                decimal _itemEntry_PlusPrice = 0;
                                if (_child.sub_qty > 0)
                                {
                                    _itemEntry_PlusPrice = (_child.add_range ?? 0) * _child.sub_qty * _qty;//加价
                                }
                                else
                                {
                                    _itemEntry_PlusPrice = (_child.add_range ?? 0) * _qty;//加价
                                }

                                lstBody.Add(new NewPrintText { text = "", Typeface = normalFont, TypeName = "itemAmt", Wrap = false, IsPrint = IsPosInvoke });
                                // _yh follows the same rule with org_range in place of add_range.
                                if (_child.sub_qty > 0)
                                {
                                    _yh += (_child.org_range ?? 0) * _child.sub_qty * _qty;
                                }
                                else
                                {
                                    _yh += (_child.org_range ?? 0) * _qty;
                                }
                                _totAmt += _itemEntry_PlusPrice;

                                #region 【细料】要打印取味
                                // GetposBackTaste returns the taste rows for this child, scaled by
                                // the child quantity, and reports their amount through _tasteAmt.
                                // The amount goes into both sums, and _tasteAmt is reset so the
                                // next call starts from zero.
                                var _posTaste = GetposBackTaste(posSale.posTastes, _child.child_id, _child.sheet_no, _child.child_sort, _totcsQty, out _tasteAmt);
                                _yh += Utils.ToDecimal(_tasteAmt);
                                _totAmt += Utils.ToDecimal(_tasteAmt);
                                _tasteAmt = 0;
                                for (int i = 0; i < _posTaste.Count; i++)
                                {
                                    lstBody.Add(_posTaste[i]);
                                }
                                #endregion
                            }
                        }
                        #endregion
                        //[商品的取味]
                        if (IsAdsuit)
                        {
                            // The item's own tastes are looked up by item id, sheet and sort
                            // position, and scaled by sub_qty rather than the quantity used above.
                            // They are printed after all of the item's child rows.
                            var _posTaste = GetposBackTaste(posSale.posTastes, _item.item_id, _item.sheet_no, _item.sheet_sort, _item.sub_qty, out _tasteAmt);
                            _yh += Utils.ToDecimal(_tasteAmt);
                            _totAmt += Utils.ToDecimal(_tasteAmt);
                            _tasteAmt = 0;
                            for (int i = 0; i < _posTaste.Count; i++)
                            {
                                lstBody.Add(_posTaste[i]);
                            }
                        }

                        // Numbering moves on only after a regular item and all its child and taste
                        // rows are in place.
                        _index++;
                    }
                    #endregion
                }
                #endregion

                #region 表尾
                // Footer rows all take IsPrint = IsPosInvoke, except the trailing feed rows, which
                // set no IsPrint.
                lstFoot.Add(new NewPrintText() { text = "================================================", Typeface = normalFont, TypeName = string.Empty, Wrap = true, IsPrint = IsPosInvoke });
                // The sale's stored amounts are shown negated for the return. The ?? applies after
                // the multiplication, so a null amount prints as 0.
                lstFoot.Add(new NewPrintText() { text = "实收金额：" + BizCommon.FormatPrice(-1 * posSale.master.real_amt ?? 0), Wrap = true, Typeface = normalFont, TypeName = "real_amt", IsPrint = IsPosInvoke });
                lstFoot.Add(new NewPrintText() { text = "应收金额：" + BizCommon.FormatPrice(-1 * posSale.master.pay_amt ?? 0), Wrap = true, Typeface = normalFont, TypeName = "pay_amt", IsPrint = IsPosInvoke });
                // One row per payment, showing the pay-way name from BizCommon and the negated
                // amount. An empty posPays list adds no rows.
                foreach (var _pos_pay in posSale.posPays)
                {
                    string _pay_way_name = BizCommon.GetPos_PayWayName(_pos_pay.pay_way);
                    lstFoot.Add(new NewPrintText() { text = _pay_way_name + "付款：" + BizCommon.FormatPrice(-1 * _pos_pay.pay_amt ?? 0), Wrap = true, Typeface = normalFont, TypeName = "posPay", IsPrint = IsPosInvoke });
                }
                lstFoot.Add(new NewPrintText() { text = "退单人：" + SysParam.operName, Wrap = true, Typeface = normalFont, TypeName = "backman", IsPrint = IsPosInvoke });
                // The phone row is added only for a non-blank branch_tel. It reuses the "backman"
                // TypeName.
                if (!string.IsNullOrEmpty(SysParam.branch_tel) && SysParam.branch_tel.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = "电话：" + SysParam.branch_tel, Wrap = true, Typeface = normalFont, TypeName = "backman", IsPrint = IsPosInvoke });
                }
                lstFoot.Add(new NewPrintText() { text = "打印日期：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Wrap = true, Typeface = normalFont, TypeName = "printdate", IsPrint = IsPosInvoke });
                //底联部分
                var bottom1 = BizSystem.GetBranchValue("1002");
                // Six optional footer texts, from branch values "1002" to "1005", "PrintBottom5"
                // and "PrintBottom6", are each added in that order only when not blank.
                if (!string.IsNullOrEmpty(bottom1) && bottom1.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = bottom1, Wrap = true, Typeface = normalFont, TypeName = "printbottom", IsPrint = IsPosInvoke });
                }
                var bottom2 = BizSystem.GetBranchValue("1003");
                if (!string.IsNullOrEmpty(bottom2) && bottom2.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = bottom2, Wrap = true, Typeface = normalFont, TypeName = "printbottom", IsPrint = IsPosInvoke });
                }
                var bottom3 = BizSystem.GetBranchValue("1004");
                if (!string.IsNullOrEmpty(bottom3) && bottom3.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = bottom3, Wrap = true, Typeface = normalFont, TypeName = "printbottom", IsPrint = IsPosInvoke });
                }
                var bottom4 = BizSystem.GetBranchValue("1005");
                if (!string.IsNullOrEmpty(bottom4) && bottom4.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = bottom4, Wrap = true, Typeface = normalFont, TypeName = "printbottom", IsPrint = IsPosInvoke });
                }
                var bottom5 = BizSystem.GetBranchValue("PrintBottom5");
                if (!string.IsNullOrEmpty(bottom5) && bottom5.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = bottom5, Wrap = true, Typeface = normalFont, TypeName = "printbottom", IsPrint = IsPosInvoke });
                }
                var bottom6 = BizSystem.GetBranchValue("PrintBottom6");
                if (!string.IsNullOrEmpty(bottom6) && bottom6.Trim() != "")
                {
                    lstFoot.Add(new NewPrintText() { text = bottom6, Wrap = true, Typeface = normalFont, TypeName = "printbottom", IsPrint = IsPosInvoke });
                }
                // The number of trailing feed rows comes from the PrintLine setting, so zero or a
                // negative value adds none.
                for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
                {
                    lstFoot.Add(new NewPrintText() { text = ".\n", Typeface = normalFont, Wrap = true });
                }
                #endregion

                #region 打印小票

                // fmtlen is 32 unless a bill template set it to PayPrint_len.
                _isOk = Printer.Print(lstPrint, lstBody, lstFoot, ref errMsg, fmtlen);

                #endregion
            }
            catch (Exception ex)
            {
                // The log is tagged with BizSale instead of this class. The result is forced to
                // false even if printing had already begun.
                MILELOR.Utility.Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                _isOk = false;
            }
            return _isOk;
        }
    }
}
