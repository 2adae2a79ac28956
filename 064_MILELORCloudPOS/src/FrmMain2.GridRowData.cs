/*
 * Moves sale detail lines between the dgvSaleDetail grid and UserItem objects, in both directions.
 * GetUserItemInfoToSave walks every grid row that holds a bi_item object and reads its cells into
 * a new UserItem. It stores the result both in the tmpUserItem field and in a separate
 * listUserItem list. CopyDgvData goes the other way: it fills one grid row from a UserItem or from
 * another grid row, then adds item master fields, the pack quantity, an optional server stock
 * lookup and, for the shoe and TrueDelicious trades, a recomputed discount percentage. Some cell
 * encodings are written by one method and decoded by the other, such as the "[金额修改]" marker, the
 * discount-code barcode swap and the scanshop flag, so a change on one side needs the matching
 * change on the other.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 创建销售的明细记录信息
        /// <summary>
        ///获取开启挂单功能后明细记录信息
        /// </summary>
        /// <returns>当前销售的明细记录列表</returns>
        private List<UserItem> GetUserItemInfoToSave()
        {
            // The field gets a fresh list on each call, so a list returned by an earlier call is
            // neither cleared nor changed by this one.
            tmpUserItem = new List<UserItem>();
            if (dgvSaleDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {

                    // The bi_item cell holds the item master object itself. A row whose cell is
                    // null is skipped, so the returned list can be shorter than the grid, and its
                    // Order values can have gaps when a skipped row sits between others.
                    MILELOR.Cloud.POS.Model.bi_item itemInfo = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[i].Cells["bi_item"].Value;
                    if (itemInfo != null)
                    {
                        UserItem item = new UserItem(UserItem.Style.no, itemInfo);
                        decimal _itemQty = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["item_qty"].Value);//数量
                        decimal _itemPrice = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_price"].Value);//零售价                           
                        string _unitType = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["unit_type"].Value);//单位类型
                        decimal _itemAmt = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_amt"].Value);

                        decimal _orgPrc = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["org_price"].Value);//原价
                        int _Order = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["flow_id"].Value);//第几行
                        string _barCode = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["barcode"].Value);//条码
                        string _itemName = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_name"].Value);//名称

                        #region 尺码颜色
                        // Colour and size fields are read only in the shoe trade. In other trades
                        // cmId, colorId, colorName and cmName keep whatever the UserItem
                        // constructor set.
                        if (SysPara.Trade == PosTrade.Shoe)
                        {
                            string _colorName = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_color"].Value);
                            string _cmName = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_cm"].Value);

                            int _colorId = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["color_id"].Value);
                            int _cmId = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["cm_id"].Value);
                            item.cmId = _cmId;
                            item.colorId = _colorId;
                            item.colorName = _colorName;
                            item.cmName = _cmName;
                        }
                        #endregion
                        #region 折扣
                        // The discount text is read only for the two trades in which CopyDgvData
                        // writes and recomputes that cell.
                        if (SysPara.Trade == PosTrade.Shoe || SysPara.Trade == PosTrade.TrueDelicious)
                            item.discount = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["discount"].Value);
                        #endregion

                        string _itemUnit = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_unit"].Value);//单位  

                        string _itemDemo = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["memo"].Value);
                        #region 规格型号
                        // The memo is kept as the model text only when it is exactly "型号". An
                        // empty memo or any other text is replaced by the row's item_demo cell.
                        if (string.IsNullOrEmpty(_itemDemo) || _itemDemo != "型号")
                            _itemDemo = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_demo"].Value);
                        #endregion
                        //规格
                        string _specType = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecType"].Value);
                        string _itemSize = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_size"].Value);

                        //图号
                        string _specSheet = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecSheet"].Value);
                        decimal _round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(dgvSaleDetail.Rows[i].Cells["round_amt"].Value, 2));
                        string _saleMan = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["sale_man"].Value);
                        string _saleManName = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["sale_manname"].Value);
                        var discount_info = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["discount_info"].Value);
                        // The edited-amount flag is stored as the "[金额修改]" substring in
                        // shopAttributeEx. CopyDgvData writes that marker back from
                        // IsChangeTotalPrice, so both methods must use the same text.
                        bool _isEditPrice = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["shopAttributeEx"].Value).Contains("[金额修改]");
                        string powerId = dgvSaleDetail.Rows[i].Cells["power_id"] == null ? "" : Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["power_id"].Value);


                        // EditPrice stays 0 when the cell holds null.
                        decimal _editPrice = 0;
                        if (dgvSaleDetail.Rows[i].Cells["EditPrice"].Value != null)
                            _editPrice = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["EditPrice"].Value);
                        item.EditPrice = _editPrice;
                        item.item_qty = _itemQty;//数量
                        // The amount passes through a two-decimal string and back, so sale_amt is
                        // stored rounded to two places. round_amt gets the same treatment a second
                        // time, which leaves an already rounded value unchanged.
                        item.sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(_itemAmt, 2));//价格
                        item.sale_prc = _itemPrice;//不含扣率价         
                        item.unit_type = _unitType;//单位类型                          
                        item.org_prc = _orgPrc;//原价
                        item.Order = _Order;//行号

                        item.SpecType = _specType;

                        item.SpecSheet = _specSheet;
                        item.SaleMan = _saleMan;
                        item.SaleManName = _saleManName;
                        item.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(_round_amt, 2));
                        item.Barcode = _barCode;
                        item.item_name = _itemName;
                        item.item_unit = _itemUnit;//单位
                        item.discount_info = discount_info;
                        item.item_size = _itemSize;
                        item.IsChangeTotalPrice = _isEditPrice;//修改金额标志
                        item.power_id = powerId;
                        item.item_demo = _itemDemo;
                        item.IsScanAmt = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["IsScanAmt"].Value) == 1;
                        item.is_integral = itemInfo.is_integral;
                        item.zk_barcode= Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["zk_barcode"].Value);

                        // For a line sold with a discount code, CopyDgvData puts the code into the
                        // barcode column and the item's own barcode into codeNew, so the real
                        // barcode is restored from codeNew here.
                        if (Utils.ToStringEx(item.zk_barcode, true) != "")
                            item.Barcode = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["codeNew"].Value);
                        if (SysPara.Trade == PosTrade.TrueDelicious || SysPara.Trade == PosTrade.Supermarket)
                        {
                            // scanshop may hold a bool, as CopyDgvData writes it, or the text "1",
                            // and either one marks the line as weighed. For trades other than
                            // TrueDelicious and Supermarket, scanWeight is left as the constructor
                            // set it.
                            if (Utils.ToBoolEx(dgvSaleDetail.Rows[i].Cells["scanshop"].Value) || Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["scanshop"].Value) == "1")
                                item.scanWeight = true;
                            else
                                item.scanWeight = false;
                        }
                        tmpUserItem.Add(item);
                    }
                }
            }

            // listUserItem is rebuilt as a new list through an array copy. It holds the same
            // UserItem objects as tmpUserItem, but adding or removing entries in one list does not
            // affect the other.
            listUserItem.Clear();
            UserItem[] _tmpUserItem = new UserItem[tmpUserItem.Count];
            tmpUserItem.CopyTo(_tmpUserItem);
            listUserItem = _tmpUserItem.ToList();
            return tmpUserItem;
        }
        #endregion


        /// <summary>
        ///添加数据到DataGridView
        /// </summary>
        /// <param name="row">当前行</param>
        /// <param name="dr">取出DataRow的数据</param>
        /// <param name="itemInfo">商品信息类</param>
        /// <param name="item">录入明细记录信息</param>
        /// <param name="powerId">员工ID</param>
        private void CopyDgvData(int row, DataGridViewRow dr, MILELOR.Cloud.POS.Model.bi_item itemInfo, UserItem item = null, string powerId = "")
        {
            // With a UserItem, the row is rebuilt from that object. Without one, it is copied cell
            // by cell from the grid row dr, which then must not be null. itemInfo is read in both
            // branches, so it must not be null either.
            if (item != null)
            {
                // The line number comes from the saved Order, whereas the copy branch below
                // renumbers the row from its target index.
                dgvSaleDetail.Rows[row].Cells["flow_id"].Value = item.Order;   //第几行            
                dgvSaleDetail.Rows[row].Cells["org_price"].Value = Utils.ToStringAmtN(item.org_prc, SysPara.Instance.setupOpSet.IsAmtAddComma);   //原价
                dgvSaleDetail.Rows[row].Cells["barcode"].Value = item.Barcode;   //条码
                dgvSaleDetail.Rows[row].Cells["item_name"].Value = item.item_name; //名称
                dgvSaleDetail.Rows[row].Cells["item_qty"].Value = item.item_qty;   //数量
                dgvSaleDetail.Rows[row].Cells["sale_man"].Value = item.SaleMan;   //营业员编码
                dgvSaleDetail.Rows[row].Cells["sale_manname"].Value = item.SaleManName;  //营业员编码名称
                dgvSaleDetail.Rows[row].Cells["item_unit"].Value = item.item_unit; //单位
                dgvSaleDetail.Rows[row].Cells["item_size"].Value = item.itemInfo.item_size;
                if (SysPara.Trade == PosTrade.Shoe || SysPara.Trade == PosTrade.TrueDelicious)
                    dgvSaleDetail.Rows[row].Cells["discount"].Value = item.discount;
                dgvSaleDetail.Rows[row].Cells["sale_price"].Value = Utils.ToStringAmtN(item.sale_prc, SysPara.Instance.setupOpSet.IsAmtAddComma); //零售价
                // sale_amt is formatted with F2 before the comma setting is applied, so the grid
                // shows it rounded to two decimals.
                dgvSaleDetail.Rows[row].Cells["sale_amt"].Value = Utils.ToStringAmtN(Utils.ToDecimal(item.sale_amt.ToString("F2")), SysPara.Instance.setupOpSet.IsAmtAddComma); //金额
                dgvSaleDetail.Rows[row].Cells["discount_info"].Value = item.discount_info; //优惠说明
                dgvSaleDetail.Rows[row].Cells["SpecType"].Value = item.SpecType;
                dgvSaleDetail.Rows[row].Cells["SpecSheet"].Value = item.SpecSheet;
                dgvSaleDetail.Rows[row].Cells["round_amt"].Value = Utils.ToStringAmtEx(item.round_amt, 2);  //每行实收
                dgvSaleDetail.Rows[row].Cells["item_demo"].Value = item.item_demo;  //型号                 
                // Storing the model object in bi_item is what lets GetUserItemInfoToSave recognise
                // and rebuild this row later.
                dgvSaleDetail.Rows[row].Cells["bi_item"].Value = itemInfo;
                dgvSaleDetail.Rows[row].Cells["unit_type"].Value = item.unit_type;
                // This writes the marker that GetUserItemInfoToSave tests with Contains to restore
                // IsChangeTotalPrice.
                dgvSaleDetail.Rows[row].Cells["shopAttributeEx"].Value = item.IsChangeTotalPrice ? "[金额修改]" : "";
                dgvSaleDetail.Rows[row].Cells["power_id"].Value = powerId;
                if (SysPara.Trade == PosTrade.Shoe)
                {
                    dgvSaleDetail.Rows[row].Cells["item_color"].Value = item.colorName;
                    dgvSaleDetail.Rows[row].Cells["item_cm"].Value = item.cmName;
                    dgvSaleDetail.Rows[row].Cells["color_id"].Value = item.colorId;
                    dgvSaleDetail.Rows[row].Cells["cm_id"].Value = item.cmId;
                    dgvSaleDetail.Rows[row].Cells["clsName"].Value = itemInfo.clsName;
                }
                dgvSaleDetail.Rows[row].Cells["scanshop"].Value = item.scanWeight;//称重
                dgvSaleDetail.Rows[row].Cells["IsScanAmt"].Value = item.IsScanAmt;
                dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                if (itemInfo.unit_type == "A")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                else if (itemInfo.unit_type == "B")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                // The item master memo, custom and validity fields come from itemInfo, not from
                // the UserItem, so they always reflect the current master record.
                dgvSaleDetail.Rows[row].Cells["item_memo"].Value = itemInfo.item_memo;
                dgvSaleDetail.Rows[row].Cells["str_memo1"].Value = itemInfo.str_memo1;
                dgvSaleDetail.Rows[row].Cells["str_memo2"].Value = itemInfo.str_memo2;
                dgvSaleDetail.Rows[row].Cells["str_memo3"].Value = itemInfo.str_memo3;
                dgvSaleDetail.Rows[row].Cells["num_memo1"].Value = itemInfo.num_memo1;
                dgvSaleDetail.Rows[row].Cells["num_memo2"].Value = itemInfo.num_memo2;
                dgvSaleDetail.Rows[row].Cells["num_memo3"].Value = itemInfo.num_memo3;
                dgvSaleDetail.Rows[row].Cells["isEighteen"].Value = itemInfo.isEighteen;
                dgvSaleDetail.Rows[row].Cells["valid_days"].Value = itemInfo.valid_days;
                // The pack quantity is computed from the item_qty and unit_type values just
                // written to this row, so it must stay after those assignments.
                dgvSaleDetail.Rows[row].Cells["pack_qty"].Value = GetPackQty(Utils.ToDecimal(dgvSaleDetail.Rows[row].Cells["item_qty"].Value), itemInfo, Utils.ToStringEx(dgvSaleDetail.Rows[row].Cells["unit_type"].Value));
                // In this branch, the memo cell is filled from the form's strReMark field rather
                // than from the UserItem.
                dgvSaleDetail.Rows[row].Cells["memo"].Value = strReMark;

                // A discount-code line shows the code in barcode and a note in item_memo,
                // overwriting the values set above. codeNew keeps the item's own barcode so
                // GetUserItemInfoToSave can map it back.
                if (Utils.ToStringEx(item.zk_barcode, true) != "")
                {
                    dgvSaleDetail.Rows[row].Cells["zk_barcode"].Value = item.zk_barcode;
                    dgvSaleDetail.Rows[row].Cells["barcode"].Value = item.zk_barcode;
                    dgvSaleDetail.Rows[row].Cells["item_memo"].Value = "使用折扣码:" + item.zk_barcode;
                    dgvSaleDetail.Rows[row].Cells["codeNew"].Value = itemInfo.item_barcode;
                }
                // Any exception from the stock lookup is logged and swallowed, so the row stays
                // filled even when the stock service fails.
                try
                {
                    // The server stock count is fetched only when all of these hold: the sell way
                    // is neither imitate nor Reserve, the item id is non-zero, cs_flag is not
                    // "05", stock_flag is "1", and SysPara.Net is set.
                    if (sellWay != SellWay.imitate && sellWay != SellWay.Reserve && itemInfo.item_id != 0 && itemInfo.cs_flag != "05" && itemInfo.stock_flag == "1" && SysPara.Net)
                    {
                        string ItemId = Utils.ToStringEx(itemInfo.item_id);
                        // Unless cs_flag is "04", GetAutoSplitInfo is asked for a related item id,
                        // which the existing comment describes as the retail item before
                        // splitting. A non-zero result makes the stock query use that id instead
                        // of the line's own id.
                        if (itemInfo.cs_flag != "04")
                        {
                            //获取分割前商品的信息 分割前的为零售
                            int catchID = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                            
                            if (catchID != 0)
                            {
                                var info =bizItemInfo.GetItemInfo(Utils.ToStringEx(catchID));
                                ItemId = catchID.ToString();
                            }
                        }
                        // The server call is skipped when the stock column is hidden. When the
                        // result reports failure, the stock cell keeps its previous value.
                        if (dgvSaleDetail.Columns["stock_qty"].Visible)
                        {
                            Model.Result msg = bizstock.GetSerStockNum(ItemId);
                            if (msg.bResult)
                            {
                                dgvSaleDetail.Rows[row].Cells["stock_qty"].Value = Utils.ToDecimal(msg.oResult);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(this.GetType(), e);
                }
            }

            else
            {
                // Copy branch: the row number is recomputed from the target index, so row 0 gets
                // flow_id 1, whatever the source row showed.
                dgvSaleDetail.Rows[row].Cells["flow_id"].Value = row + 1;   //第几行            
                dgvSaleDetail.Rows[row].Cells["org_price"].Value = Utils.ToStringAmtN(dr.Cells["org_price"].Value, SysPara.Instance.setupOpSet.IsAmtAddComma);   //原价
                dgvSaleDetail.Rows[row].Cells["barcode"].Value = dr.Cells["barcode"].Value;   //条码
                dgvSaleDetail.Rows[row].Cells["item_name"].Value = dr.Cells["item_name"].Value; //名称
                dgvSaleDetail.Rows[row].Cells["item_qty"].Value = dr.Cells["item_qty"].Value;   //数量
                // In this branch stock_qty is copied from the source row rather than queried from
                // the server.
                dgvSaleDetail.Rows[row].Cells["stock_qty"].Value = dr.Cells["stock_qty"].Value;//库存数量
                dgvSaleDetail.Rows[row].Cells["sale_man"].Value = dr.Cells["sale_man"].Value;   //营业员编码
                dgvSaleDetail.Rows[row].Cells["sale_manname"].Value = dr.Cells["sale_manname"].Value;  //营业员编码名称
                dgvSaleDetail.Rows[row].Cells["item_unit"].Value = dr.Cells["item_unit"].Value; //单位
                dgvSaleDetail.Rows[row].Cells["item_size"].Value = dr.Cells["item_size"].Value;
                if (SysPara.Trade == PosTrade.Shoe || SysPara.Trade == PosTrade.TrueDelicious)
                    dgvSaleDetail.Rows[row].Cells["discount"].Value = dr.Cells["discount"].Value;
                dgvSaleDetail.Rows[row].Cells["sale_price"].Value = Utils.ToStringAmtN(dr.Cells["sale_price"].Value, SysPara.Instance.setupOpSet.IsAmtAddComma); //零售价
                dgvSaleDetail.Rows[row].Cells["sale_amt"].Value = Utils.ToStringAmtN(dr.Cells["sale_amt"].Value, SysPara.Instance.setupOpSet.IsAmtAddComma); //金额
                dgvSaleDetail.Rows[row].Cells["discount_info"].Value = dr.Cells["discount_info"].Value; //优惠说明
                dgvSaleDetail.Rows[row].Cells["SpecType"].Value = dr.Cells["SpecType"].Value;
                dgvSaleDetail.Rows[row].Cells["SpecSheet"].Value = dr.Cells["SpecSheet"].Value;
                // round_amt is rounded to two decimals and stored as a number.
                dgvSaleDetail.Rows[row].Cells["round_amt"].Value = Utils.ToDecimal(Utils.ToStringAmtEx(dr.Cells["round_amt"].Value, 2));  //每行实收
                dgvSaleDetail.Rows[row].Cells["memo"].Value = dr.Cells["memo"].Value;
                dgvSaleDetail.Rows[row].Cells["bi_item"].Value = dr.Cells["bi_item"].Value;
                dgvSaleDetail.Rows[row].Cells["unit_type"].Value = dr.Cells["unit_type"].Value;
                dgvSaleDetail.Rows[row].Cells["shopAttributeEx"].Value = dr.Cells["shopAttributeEx"].Value;
                dgvSaleDetail.Rows[row].Cells["power_id"].Value = dr.Cells["power_id"].Value;
                if (SysPara.Trade == PosTrade.Shoe)
                {
                    dgvSaleDetail.Rows[row].Cells["item_color"].Value = dr.Cells["item_color"].Value;
                    dgvSaleDetail.Rows[row].Cells["item_cm"].Value = dr.Cells["item_cm"].Value;
                    dgvSaleDetail.Rows[row].Cells["color_id"].Value = dr.Cells["color_id"].Value;
                    dgvSaleDetail.Rows[row].Cells["cm_id"].Value = dr.Cells["cm_id"].Value;
                    dgvSaleDetail.Rows[row].Cells["clsName"].Value = itemInfo.clsName;
                }
                dgvSaleDetail.Rows[row].Cells["scanshop"].Value = dr.Cells["scanshop"].Value;//称重
                dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                if (itemInfo.unit_type == "A")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                else if (itemInfo.unit_type == "B")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                dgvSaleDetail.Rows[row].Cells["item_memo"].Value = itemInfo.item_memo;
                dgvSaleDetail.Rows[row].Cells["str_memo1"].Value = itemInfo.str_memo1;
                dgvSaleDetail.Rows[row].Cells["str_memo2"].Value = itemInfo.str_memo2;
                dgvSaleDetail.Rows[row].Cells["str_memo3"].Value = itemInfo.str_memo3;
                dgvSaleDetail.Rows[row].Cells["num_memo1"].Value = itemInfo.num_memo1;
                dgvSaleDetail.Rows[row].Cells["num_memo2"].Value = itemInfo.num_memo2;
                dgvSaleDetail.Rows[row].Cells["num_memo3"].Value = itemInfo.num_memo3;
                dgvSaleDetail.Rows[row].Cells["isEighteen"].Value = itemInfo.isEighteen;
                dgvSaleDetail.Rows[row].Cells["valid_days"].Value = itemInfo.valid_days;
                dgvSaleDetail.Rows[row].Cells["pack_qty"].Value = GetPackQty(Utils.ToDecimal(dgvSaleDetail.Rows[row].Cells["item_qty"].Value), itemInfo, Utils.ToStringEx(dgvSaleDetail.Rows[row].Cells["unit_type"].Value));
                // This is the same discount-code handling as in the UserItem branch, driven by the
                // source row's zk_barcode cell.
                if (Utils.ToStringEx(dr.Cells["zk_barcode"].Value, true) != "")
                {
                    dgvSaleDetail.Rows[row].Cells["zk_barcode"].Value = dr.Cells["zk_barcode"].Value;
                    dgvSaleDetail.Rows[row].Cells["barcode"].Value = dr.Cells["zk_barcode"].Value;
                    dgvSaleDetail.Rows[row].Cells["item_memo"].Value = string.Format("使用折扣码:{0}", dr.Cells["zk_barcode"].Value);
                    dgvSaleDetail.Rows[row].Cells["codeNew"].Value = itemInfo.item_barcode;
                }
            }
            // After either branch, the discount is recomputed from the prices now in the grid. For
            // example, a sale price of 80 against an original price of 100 gives 80 before
            // FormatPrice and TrimZero, and then "%" is appended. When the original price is 0,
            // the division is skipped and the discount cell keeps the value copied above.
            if (SysPara.Trade == PosTrade.Shoe || SysPara.Trade == PosTrade.TrueDelicious)
            {
                decimal price = Utils.ToDecimal(dgvSaleDetail.Rows[row].Cells["sale_price"].Value);
                decimal org_prc = Utils.ToDecimal(dgvSaleDetail.Rows[row].Cells["org_price"].Value);
                if (org_prc != 0)
                    dgvSaleDetail.Rows[row].Cells["discount"].Value = MILELOR.Cloud.POS.BLL.BizCommon.TrimZero(MILELOR.Cloud.POS.BLL.BizCommon.FormatPrice((price / org_prc) * 100)) + "%";
            }
        }
    }
}
