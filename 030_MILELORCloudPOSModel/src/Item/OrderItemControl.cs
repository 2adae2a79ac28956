/*
 * Models one line of a POS sale: the item, quantity, unit price, discount and member context, plus
 * flags for return, exchange and gift. Setting the item, member type, discount or quantity
 * recalculates price fields through the Price setter, and most setters end in InvalidateControl so
 * the screen redraws the row by its GUID. The Price getter derives the shown unit price from the
 * stored _Price, and PriceTotal picks a line total before applying cache-driven rounding that also
 * writes MLAmt and SpecialType. GetPosDetail and GetDisplayItemInfo read these values to build the
 * upload record and display text; bi_T_Item_Info should be set first, since they read its members.
 */
namespace MILELOR.Cloud.POS.Model.Item
{
    using global::MILELOR.Cloud.POS.Model.Const;
    using global::MILELOR.Cloud.POS.Model.Promotion;
    using global::MILELOR.Cloud.POS.Model.Static;
    using global::MILELOR.Utility;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using static MILELOR.Cloud.POS.Model.Static.StaticDelegate;

    /// <summary>
    /// OrderItemControl 的摘要说明
    /// </summary>
    [Serializable]
    public class OrderItemControl
    {
        /// <summary>
        /// 界面刷新
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public Invalidate _Invalidate = null;

        #region 保持顺序
        /// <summary>
        /// Both callbacks are excluded from binary and JSON serialization, so a restored copy has
        /// null delegates and InvalidateControl does nothing until they are attached again; this
        /// one serves the list form style and also receives GridViewSort.
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public InvalidateGridView _InvalidateGridView = null;



        /// <summary>
        /// 行标识
        /// </summary>
        public string GUID { get; set; } = Guid.NewGuid().ToString("N");

        /// <summary>
        /// 添加的顺序
        /// </summary>
        public int GridViewSort { get; set; }
        #endregion

        #region 销售单
        /// <summary>
        /// 商品单主键
        /// </summary>
        public string TjdbMasterGUID { get; set; } = null;


        /// <summary>
        /// 记录销售单的流水号
        /// </summary>
        public string FlowNo { get; set; } = null;
        #endregion

        #region Item
        /// <summary>
        /// Backing field for bi_T_Item_Info; the vip_Type setter reads it directly rather than
        /// through the property.
        /// </summary>
        private bi_item _Item = null;

        /// <summary>
        /// 销售方式 A-零售 B-退货 C-员工
        /// </summary>
        public string SellWay
        {
            // Return and exchange take precedence over Give, so a gift line also flagged as a
            // return reports "B"; only gifts that are neither report "C", and everything else
            // reports "A".
            get
            {
                if (this.ReturnGoods || this.ExchangeGoods)
                {
                    return "B";
                }
                else if (this.Give)
                {
                    return "C";
                }
                else
                {
                    return "A";
                }
            }
        }

        public bi_item bi_T_Item_Info
        {
            get
            {
                return _Item;
            }
            set
            {
                // Only while _Price still holds its initial default does assigning an item price
                // the line from SalesPrice for the current member type; later item changes keep
                // the existing price, and the Price setter may still round it and mark SpecialType
                // "20".
                _Item = value;

                //开单默认会员价需仅限商品设置价格 ---- 否则开单结果与详情结果不同
                if (this._Price == -1020.23M)
                    this.Price = _Item.SalesPrice(this.vip_Type, this.vip_Info?.IsLmtSpareVipPrc);//取出折扣

                InvalidateControl();
            }
        }
        #endregion

        #region 应收价


        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount
        {
            get
            {
                return this._Discount;
            }
            // Rounds to at most three decimals through the "0.###" format first, so 0.8554 becomes
            // 0.855. Zero, negative and above-1 rates are stored but change neither price nor
            // flags.
            set
            {
                _Discount = value.ToString("0.###").ToDecimal();
                // A rate strictly between 0 and 1 marks the line as a promotion discount ("31")
                // and reprices from the item's original price, e.g. original 20 at 0.85 gives 17
                // before ToStringAmtEx rounding.
                if (Discount > 0 && Discount < 1)
                {
                    Allowance = true;
                    SpecialType = "31";
                    Price = (bi_T_Item_Info.ActualOriginalPrice() * Discount).ToStringAmtEx().ToDecimal();
                }
                else if (Discount == 1)
                {
                    Allowance = false;
                    SpecialType = string.Empty;
                    // Exactly 1 undoes the discount and restores the original price, and is stored
                    // as 0 so that 0 keeps meaning no discount.
                    _Discount = 0;
                    Price = bi_T_Item_Info.ActualOriginalPrice();
                }
            }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        public vip_infoResult vip_Info { get; set; } = null;

        private decimal _Discount = 0;

        /// <summary>
        /// 数量
        /// </summary>
        private decimal _Num = 1;

        private vip_typeinfoResult _vip_Type;

        public vip_typeinfoResult vip_Type
        {
            get
            {
                return _vip_Type;
            }
            // Compares references through object casts so any == overload on vip_typeinfoResult is
            // bypassed; assigning the same instance again does nothing, not even a refresh.
            set
            {
                if ((object)_vip_Type != (object)value)
                {
                    _vip_Type = value;

                    // Member pricing runs only for lines that are neither exchange nor gift, and
                    // only when the member is cleared or the new type is not expired; otherwise
                    // just the field changes and no refresh happens.
                    if (!ExchangeGoods && !Give && (_vip_Type == null || !_vip_Type.Is_Expire))
                    {
                        // A non-null type with IsLmtSpareVipPrc true stops here, keeping the
                        // current price and skipping the refresh.
                        if (vip_Type != null && this.vip_Info?.IsLmtSpareVipPrc == true)
                            return;

                        if (vip_Type == null)
                        {
                            // Clearing the member restores the item's original price and drops
                            // promotion marks through ClearSpecail, which keeps a "40" mark.
                            Price = _Item.ActualOriginalPrice();
                            ClearSpecail();
                        }
                        else
                        {
                            //卡退货用会员类型加价，正好相反，订单退货时，不做用原价退原价进处理
                            if (vip_Type.IsOrderReturnGoods)
                                return;

                            // A cheaper member price replaces the price and clears SpecialType,
                            // SpecSheet and workflows, e.g. price 10 with member price 9 becomes 9
                            // with no promotion. A higher member price is applied only when
                            // SpecialType is empty or the "40" combo mark, so a lower promotion
                            // price stays.
                            decimal vipPrice = _Item.SalesPrice(this.vip_Type, this.vip_Info?.IsLmtSpareVipPrc, "", Price, IsMoreDiscount);//会员扣价后
                            if (vipPrice < Price)
                            {
                                Price = vipPrice;
                                SpecialType = "";
                                SpecSheet = string.Empty;
                                workflows.Clear();
                            }
                            else if (vipPrice > Price && (SpecialType == "" || SpecialType == "40"))
                            {
                                Price = vipPrice;//40是组合低价  可以使用会员价
                            }
                        }




                        //组合低价 不根据会员折扣改变价格
                        if (bi_T_Item_Info.itemcs_flag == "1")
                        {
                            // Combo items are re-marked "40" with their master_id as SpecSheet
                            // after any member repricing, including the cleared-member case; the
                            // non-empty SpecSheet also clears Allowance.
                            SpecialType = "40";
                            SpecSheet = bi_T_Item_Info.master_id.ToString();
                        }

                        InvalidateControl();
                    }
                }
            }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo
        {
            get
            {
                return vip_Info?.vip_no;
            }
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string VipType
        {
            get
            {
                return vip_Type?.viptype_no;
            }
        }
        public decimal Num
        {
            get
            {
                return _Num;
            }
            set
            {
                // Return lines always store a negative quantity whatever sign is typed, so 3
                // becomes -3.
                if (ReturnGoods)//退货输入正数 ， 列表 价格和优惠页面输入负数
                {
                    value = -Math.Abs(value);
                }
                // FormatNum receives true for item_flag "01" or "02"; with no item set it receives
                // false.
                _Num = value.FormatNum(bi_T_Item_Info?.item_flag == "01" || bi_T_Item_Info?.item_flag == "02");

                // Dropping WholeOrderAmt makes PriceTotal recompute from Price and the new
                // quantity instead of the earlier whole-order figure.
                WholeOrderAmt = null;
                InvalidateControl();
            }
        }

        /// <summary>
        /// 销售价格 - 单价
        /// </summary>
        public decimal _Price { get; set; } = -1020.23M;


        /// <summary>
        /// 销售价格 包含折扣
        /// </summary>
        [JsonIgnore]
        public decimal Price
        {
            // Checked in order: a gift shows 0, then a whole-order rate scales the stored price
            // (e.g. _Price 10 at 0.9 gives 9), then a result-gift line shows MarkUpPrice, else the
            // stored _Price. Only _Price is serialized, so this value is recomputed after a JSON
            // round trip.
            get
            {
                decimal value = 0;//赠品自身为0  显示在前端

                if (Give)
                    value = 0;
                else if (WholeOrderDiscount > 0)
                    value = _Price * WholeOrderDiscount;
                else if (IsResultGive)
                    value = MarkUpPrice;//赠品促销 保留了原价格信息
                else
                    value = _Price;


                return value.FormatPrice();
            }
            set
            {
                // Setting 0 on a gift only refreshes and leaves _Price alone, so the earlier price
                // shows again once Give is cleared.
                if (Give && value == 0)
                {
                    this.InvalidateControl();
                    return;
                }


                // Per-unit rounding runs only for rounding mode "1" with a non-zero moneyround;
                // the rounded value is stored and the difference kept in MLAmt, e.g. if
                // _GetPosRound turns 9.87 into 9.8, MLAmt is 0.07, and 0 when nothing changed. An
                // existing SpecialType is kept; only an empty one becomes "20".
                if (_GetCacheService.Invoke("IsMoneyRudPriceAmt") == "1" && _GetCacheService.Invoke("moneyround") != "0")
                {
                    Decimal resultPrice = _GetPosRound.Invoke(value, null);
                    if (value != resultPrice && String.IsNullOrEmpty(this.SpecialType))//如果没有扣过价则给特殊扣价类型编码 = 系统设置四舍五入  赠品保留促销信息赠品类型 = 20
                        this.SpecialType = "20";

                    MLAmt = value - resultPrice;//盈亏金额
                    _Price = resultPrice.FormatPrice();//实际单价 = 原价 - 盈亏金额
                }
                else
                    _Price = value.FormatPrice();


                // Any price change also discards the whole-order amount so PriceTotal follows the
                // new price.
                WholeOrderAmt = null;
                InvalidateControl();
            }
        }

        /// <summary>
        /// --整单折扣的比例 0 表示没有，1表示原价
        /// </summary>
        public decimal WholeOrderDiscount { get; set; } = 0;



        /// <summary>
        /// 销售总价
        /// </summary>
        [JsonIgnore]
        public decimal PriceTotal
        {
            // The first matching source wins: a combo item in Food or Business trade uses Price
            // once without multiplying by Num; then a stored WholeOrderAmt unless the line is a
            // gift or result gift; then the preset NAmt while NPrice and the absolute quantity
            // still match, which for non-return lines also needs an empty SpecSheet; otherwise
            // Price × Num, e.g. 3.5 × 4 = 14.
            get
            {
                decimal value;
                if (bi_T_Item_Info.itemcs_flag == "1" && (SysPara.Trade == PosTrade.Food || SysPara.Trade == PosTrade.Business))
                {
                    value = Price;
                }
                else if (WholeOrderAmt != null && !Give && !IsResultGive)
                {
                    value = WholeOrderAmt.ToDecimal();
                }
                else if (ReturnGoods && NAmt != null && NPrice == Price && Math.Abs(Num) == NNum)
                {
                    value = this.NAmt.ToDecimal();
                }
                else if (NAmt != null && NPrice == Price && Math.Abs(Num) == NNum && string.IsNullOrEmpty(SpecSheet))
                {
                    value = NAmt.ToDecimal();
                }
                else
                {
                    value = Price * Num;
                }

                // Reading the total has side effects: mode "2" rounds the whole total, stores the
                // difference in MLAmt and marks an empty SpecialType "20"; mode "0" or a zero
                // moneyround clears MLAmt; mode "1" leaves MLAmt as the Price setter left it.
                var roundParamValue = _GetCacheService.Invoke("IsMoneyRudPriceAmt");
                var roundAmt = _GetCacheService.Invoke("moneyround");

                if (roundParamValue == "2" && roundAmt != "0")//金额舍入标识：0-不舍入；1-舍去；2-入账
                {
                    Decimal resultPrice = _GetPosRound.Invoke(value, null);
                    if (value != resultPrice)
                    {
                        if (String.IsNullOrEmpty(this.SpecialType))//如果没有扣过价则给特殊扣价类型编码 = 系统设置四舍五入
                            this.SpecialType = "20";
                        MLAmt = value - resultPrice;
                        value = resultPrice;//最终总价
                    }
                    else
                        MLAmt = null;
                }
                else if (roundParamValue == "0" || roundAmt == "0")
                {
                    MLAmt = null;
                }


                value = value.FormatPrice();

                // Whatever sign the chosen source had, a return line reports a negative total,
                // e.g. 14 becomes -14.
                if (ReturnGoods)
                {
                    value = -Math.Abs(value);
                }

                return value;
            }
        }

        /// <summary>
        /// 整单折扣改变多少金额
        /// </summary>
        public decimal? WholeOrderAmt;

        /// <summary>
        /// 舍去金额，可正可负
        /// </summary>
        public decimal? MLAmt;

        /// <summary>
        /// Preset line amount that PriceTotal returns instead of Price × Num while NPrice equals
        /// Price and NNum equals the absolute quantity; a null NNum never matches, so the
        /// calculated total is used.
        /// </summary>
        public decimal? NAmt;

        public decimal? NNum;

        public decimal? NPrice;

        private bool _Give = false;

        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool Give
        {
            get
            {
                return _Give;
            }
            set
            {
                // Toggling gift in either direction drops SpecSheet and the promotion workflows
                // but leaves _Price untouched; only the Price getter makes a gift show 0.
                _Give = value;
                SpecSheet = string.Empty;
                workflows.Clear();
                InvalidateControl();//界面刷新
            }
        }
        #endregion

        #region 退换货
        private bool _ReturnGoods = false;

        /// <summary>
        /// 是否退货
        /// </summary>
        public bool ReturnGoods
        {
            get
            {
                return _ReturnGoods;
            }
            set
            {
                // Only the flag changes; an existing positive Num stays positive until Num is set
                // again, though PriceTotal, GetPosDetail and GetDisplayItemInfo force negative
                // values for returns anyway.
                _ReturnGoods = value;
                InvalidateControl();
            }
        }
        #endregion

        #region 换货标记
        private bool _ExchangeGoods = false;

        /// <summary>
        /// 是否换货
        /// </summary>
        public bool ExchangeGoods
        {
            get
            {
                return _ExchangeGoods;
            }
            set
            {
                // Exchange lines sell as "B" like returns but keep their quantity sign, and they
                // block member repricing in the vip_Type setter.
                _ExchangeGoods = value;
                InvalidateControl();
            }
        }

        #endregion

        #region 扣价类型
        /// <summary>
        /// --11 单品一口价,12 每多少件降多少钱,13 打多少折,21 全单直降,22 单品最多降多少, " 30 营业员折扣, 31 促销折扣
        /// </summary>
        public string SpecialType
        {
            get
            {
                return _SpecialType;
            }
            set
            {
                // Keeps Allowance in step: "30" and "31" set it, an empty string clears it, and
                // other codes such as "20" or "40", or null, leave it as it was.
                _SpecialType = value;
                if (_SpecialType == "30" || _SpecialType == "31") Allowance = true;
                else if (_SpecialType == "") Allowance = false;
            }
        }
        private string _SpecialType = string.Empty;
        #endregion

        #region 折扣计算条件
        /// <summary>
        /// 是否优惠券
        /// </summary>
        public bool Allowance = false;
        #endregion

        #region 营业员信息
        /// <summary>
        /// 销售人员信息
        /// </summary>
        public sys_operResult PeopleInfo
        {
            get
            {
                return _PeopleInfo;
            }
            set
            {
                // Reassigning the same operator object skips the refresh.
                if ((object)_PeopleInfo != (object)value)
                {
                    _PeopleInfo = value;
                    InvalidateControl();
                }
            }
        }

        private sys_operResult _PeopleInfo = null;

        /// <summary>
        /// 是否当前柜员来控制具体人
        /// </summary>
        public bool IsSingleOrAll { get; set; } = false;


        /// <summary>
        /// 是否默认营业员
        /// </summary>
        public bool IsDefaultSaleMan { get; set; } = false;

        /// <summary>
        /// 动销用
        /// </summary>
        public decimal num4 { get; set; }

        /// <summary>
        /// 卡动销用
        /// </summary>
        public decimal num5 { get; set; }

        /// <summary>
        /// 快速修改
        /// </summary>
        public bool IsFastModify { get; set; }

        /// <summary>
        /// 门店仅盘点输入
        /// </summary>
        public bool IsFastInventory { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        #endregion

        #region 通用

        public void InvalidateControl()
        {
            // The callback is chosen by form style: list style passes GUID and GridViewSort to the
            // grid callback, other styles pass only GUID; a null callback is simply skipped.
            if (CommonStatic.IsFormStyle_List())
                this._InvalidateGridView?.Invoke(GUID, GridViewSort);
            else
                this._Invalidate?.Invoke(GUID);
        }
        #endregion Invalidate

        #region 促销相关
        /// <summary>
        /// 特折或组合低价的券号
        /// </summary>
        public string SpecSheet
        {
            get
            {
                return _SpecSheet;
            }
            set
            {
                // A non-empty sheet clears Allowance, while setting it empty leaves Allowance
                // unchanged; writing the public _SpecSheet field directly bypasses this.
                _SpecSheet = value;
                if (!string.IsNullOrEmpty(_SpecSheet))
                {
                    Allowance = false;
                }
            }
        }
        public string _SpecSheet = string.Empty;

        /// <summary>
        /// 该商品可参与满足的所有自动促销
        /// </summary>
        public AccordWithPromotion ItemAllPromotions { get; set; }


        /// <summary>
        /// Cache for ItemVipWithPromotions; ClearSpecail sets it to null to force a rebuild.
        /// </summary>
        private AccordWithPromotion _itemVipWithPromotions { get; set; }
        /// <summary>
        /// 该商品可参与满足的自动促销 属于当前会员的
        /// </summary>
        public AccordWithPromotion ItemVipWithPromotions
        {
            get
            {
                // With no promotions loaded there is no member view either, whatever the cache
                // holds.
                if (ItemAllPromotions == null) return null;

                // Rebuilt only when empty or when the member card number differs from the one it
                // was built for.
                if (_itemVipWithPromotions == null || _itemVipWithPromotions.VipNo != this.VipNo)
                {
                    _itemVipWithPromotions = new AccordWithPromotion();
                    if (this.ItemAllPromotions != null && this.ItemAllPromotions.ItemSpecResults != null)
                    {
                        // Keeps rules open to everyone ("*"), rules for this member type, and "%"
                        // rules whenever a member type is present; e.g. VipType "02" keeps "*",
                        // "02" and "%" rows, while a line without a member keeps no "%" rows.
                        _itemVipWithPromotions.ItemSpecResults = this.ItemAllPromotions.ItemSpecResults.FindAll(x => x.vip_type == "*" || x.vip_type == this.VipType || (this.VipType?.Length > 0 && x.vip_type == "%"));
                    }
                    // Gift rules are shared by reference, not filtered by member type.
                    _itemVipWithPromotions.GivesSpecResults = this.ItemAllPromotions?.GivesSpecResults;
                    _itemVipWithPromotions.VipNo = this.VipNo;
                }
                return _itemVipWithPromotions;
            }
        }


        /// <summary>
        /// 是否极致满赠 可看做有优惠券极致满赠被定为是优惠券  而不是满赠
        /// </summary>
        public bool IsResultGive { get; set; } = false;

        /// <summary>
        /// 计算促销前的实际原价-结果赠品保留值用
        /// </summary>
        public decimal MarkUpPrice { get; set; }


        /// <summary>
        /// 自动拆单要追加的次序
        /// </summary>
        public int AutoSplitSort { get; set; } = 0;

        /// <summary>
        /// 是否是自动拆单项
        /// </summary>
        public bool IsAutoSplit { get; set; } = false;

        /// <summary>
        /// 自动拆单的价格
        /// </summary>
        public decimal AutpSplitPrice { get; set; } = 0;

        /// <summary>
        /// 清除当前商品的特殊扣率
        /// </summary>
        public void ClearSpecail()
        {
            // Resets promotion state and the member cache; Price itself is not restored here.
            IsResultGive = false;
            workflows.Clear();
            IswithPromotions = false;
            ItemAllPromotions = null;
            _itemVipWithPromotions = null;
            // SpecialType and SpecSheet are cleared only for codes that GetBoolSpecialType
            // accepts, and never for "40", so combo marks survive.
            if (ConstSpecialType.GetBoolSpecialType(SpecialType) && SpecialType != "40")
            {
                SpecialType = "";
                SpecSheet = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Promotion steps applied to this line; emptied by Give, by a cheaper member price and by
        /// ClearSpecail.
        /// </summary>
        public List<Promotion.PromotionWorkflow> workflows { get; set; } = new List<Promotion.PromotionWorkflow>();
        /// <summary>
        /// Passed to SalesPrice when the vip_Type setter prices the member.
        /// </summary>
        public bool IsMoreDiscount { get; set; } = true;
        public bool IswithPromotions = false;

        #region 促销-上传数据
        /// <summary>
        /// 获取pos_detail结构
        /// </summary>
        /// <returns></returns>
        public pos_detail GetPosDetail()
        {
            // Used as unit_pack for base-unit "A" lines, so those report a pack size of 1.
            int _branch_no = 1;

            decimal _org_prc = 0;
            bi_item detailItem = this.bi_T_Item_Info;

            // PriceTotal is read before spec_type and round_amt are filled, so those pick up any
            // rounding mark and MLAmt the total writes.
            pos_detail detail = new pos_detail();

            //数量重新取值  销售单保存与退换货单保留
            if (this.ReturnGoods)
            {
                // Returns upload a negative quantity and amount regardless of the stored signs.
                detail.sub_qty = -Math.Abs(this.Num);
                detail.real_amt = -Math.Abs(this.PriceTotal);
            }
            else
            {
                detail.sub_qty = this.Num;
                detail.real_amt = this.PriceTotal;
            }


            // A scanned code wins; otherwise the big-unit barcode for unit type "B" or the base
            // barcode, falling back to item_subno when that is blank.
            if (string.IsNullOrEmpty(detailItem.scan_barcode))
            {
                detail.input_bar = detailItem.unit_type == "B" ? detailItem.big_barcode : detailItem.item_barcode;
                if (string.IsNullOrWhiteSpace(detail.input_bar))
                {
                    detail.input_bar = detailItem.item_subno;
                }
            }
            else
            {
                detail.input_bar = detailItem.scan_barcode;
            }

            detail.item_id = detailItem.item_id;
            detail.item_name = detailItem.item_name;
            detail.item_subno = detailItem.item_subno;
            detail.cls_no = detailItem.cls_no;
            detail.brand_no = detailItem.brand_no;

            detail.ml_amt = 0; // 金额舍位只上传总的金额,不上传单项 --以此为准

            detail.item_barcode = detailItem.unit_type == "B" ? detailItem.big_barcode : detailItem.item_barcode;
            // A base or unset unit uses sale_prc; a big unit uses big_saleprc, or sale_prc ×
            // unit_factor when big_saleprc is 0 or less, e.g. 2 × 12 = 24.
            if (detailItem.unit_type == "A" || detailItem.unit_type == null)
            {
                _org_prc = detailItem.sale_prc;
                detail.vip_prc = detailItem.vip_prc;
            }
            else
            {
                _org_prc = detailItem.big_saleprc <= 0 ? (detailItem.sale_prc * detailItem.unit_factor) : detailItem.big_saleprc;
                detail.vip_prc = detailItem.big_vipprc;
            }

            detail.org_prc = _org_prc;

            // Item flag "03" values the original amount at the item's own org_prc instead of the
            // sale-based unit price.
            if (detailItem.item_flag == "03")
            {
                detail.org_amt = (this.Num * detailItem.org_prc).ToDecimal().ToStringAmtEx().ToDecimal();
            }
            else
            {
                detail.org_amt = (this.Num * _org_prc).ToDecimal().ToStringAmtEx().ToDecimal();
            }

            detail.real_prc = this.Price;
            detail.sale_man = this.PeopleInfo?.oper_id;
            detail.sheet_no = this.FlowNo;
            detail.softid = SysPara.softid.ToStringEx();
            detail.spec_type = this.SpecialType;
            detail.spec_sheet = this.SpecSheet;

            // Unit types other than "A" and "B", including null, leave unit_no and unit_pack unset
            // here.
            switch (detailItem.unit_type)
            {
                case "A":
                    detail.unit_no = detailItem.unit_no;
                    detail.unit_pack = _branch_no;
                    break;
                case "B":
                    detail.unit_no = detailItem.maxunit_no;
                    detail.unit_pack = detailItem.unit_factor;
                    break;
            }

            detail.item_flag = detailItem.item_flag;
            detail.unit_type = detailItem.unit_type;
            detail.is_print = detailItem.print_flag;
            detail.item_flag = detailItem.item_flag;
            detail.oper_date = DateTimeEx.GetNowLongDate;
            detail.pack_no = detailItem.master_id;

            // Uploads MLAmt rounded by ToStringAmtEx, or 0 when it rounds to zero.
            detail.round_amt = this.MLAmt.ToDecimal().ToStringAmtEx().ToDecimal() != 0 ? this.MLAmt.Value.ToStringAmtEx().ToDecimal() : 0;

            detail.item_size = this.bi_T_Item_Info.item_size;

            detail.sale_memo = this.Memo;//备注处理
            // Combo items upload is_itemcs "2", repeat master_id as pack_no, and overwrite org_amt
            // with the single-unit original price rather than the quantity-based amount.
            if (this.bi_T_Item_Info.itemcs_flag == "1")//组合低价处理，及组合低价零售上传数据备份赋值原价
            {
                detail.is_itemcs = "2";
                detail.pack_no = this.bi_T_Item_Info.master_id;
                detail.org_amt = _org_prc;
            }

            detail.vip_name = this.vip_Info?.vip_name ?? "";//会员名称
            detail.oper_handle = "";//手输配送员手机  

            return detail;
        }
        #endregion

        #region 显示明细数据
        /// <summary>
        /// 获取显示界面的信息
        /// </summary>
        /// <returns></returns>
        public DisplayItemInfo GetDisplayItemInfo()
        {
            DisplayItemInfo msg = new DisplayItemInfo();
            msg.itemName = bi_T_Item_Info.item_name;
            msg.itemPrc = Price.ToString("0.00");
            // The original price mirrors GetPosDetail for unit type "B" only; any other type,
            // including null, shows sale_prc.
            msg.itemOrg = (bi_T_Item_Info.unit_type == "B" ? (bi_T_Item_Info.big_saleprc <= 0 ? (bi_T_Item_Info.sale_prc * bi_T_Item_Info.unit_factor) : bi_T_Item_Info.big_saleprc) : bi_T_Item_Info.sale_prc).ToString("0.00");
            msg.itemUnit = bi_T_Item_Info.unit_type == "B" ? bi_T_Item_Info.maxunit_no : bi_T_Item_Info.unit_no;

            //数量重新取值
            if (this.ReturnGoods)
            {
                // The sign is written as text before the absolute value, so returns show as
                // "-2.000" and "-14.00" even while Num is still positive.
                msg.itemQty = "-" + Math.Abs(Num).ToString("0.000");
                msg.itemAmt = "-" + Math.Abs(PriceTotal).ToString("0.00");
            }
            else
            {
                msg.itemQty = Num.ToString("0.000");
                msg.itemAmt = PriceTotal.ToString("0.00");
            }

            return msg;
        }
        #endregion
    }
    /// <summary>
    /// Plain holder with no checks; nothing here ties PayCodeMinNum to PayCodeMaxNum or validates
    /// StartWithNum.
    /// </summary>
    public class PayCodeRule
    {
        /// <summary>
        /// 开始数字
        /// </summary>
        public string StartWithNum { get; set; }

        /// <summary>
        /// 条码最小位数
        /// </summary>
        public int PayCodeMinNum { get; set; }

        /// <summary>
        /// 条码最大位数
        /// </summary>
        public int PayCodeMaxNum { get; set; }

        /// <summary>
        /// 条码类型
        /// </summary>
        public int PayCodeType { get; set; }
    }
}
