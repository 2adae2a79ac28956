/*
 * Looks up items for the ZD edition by a search key, then adds branch prices and base-unit data to
 * each found item. GetItemInfo searches bi_t_item_info with either substring or exact matching.
 * When the search is exact, or a substring search finds a single item, it passes each item to
 * GetGoodsOthers, which fills price and unit fields on that item from bi_t_item_price and
 * bi_t_item_unit. The outcome is reported through ErrorCode values kept in the errorEr field. The
 * three spec-attribute overrides always throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;


namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 智多星  门店商品资料
    /// </summary>
    public class BizGoodsOthers : IGoodsOthers
    {
        /// <summary>
        /// Every successful lookup in GetItemInfo overwrites this field before using it for
        /// sErrCode, so its value is shared by all calls on the same instance.
        /// </summary>
        ErrorCode errorEr;//错误枚举列表类

        /// <summary>
        /// 获取对应的商品详细资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetItemInfo(GoodsOthersParam param)
        {
            // These failure defaults (code 1026) survive only the softid rejection below; every
            // other path overwrites all three fields.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "新增档案失败";
            ret.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode._1026_新增档案失败);

            // param is not checked for null, so a null param throws a NullReferenceException here.
            if (param.softid != (int)EnterType.ZD)//企业id不等于智多星
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            StringBuilder strSqlGoods = new StringBuilder();
            strSqlGoods.Append("select ");
            strSqlGoods.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSqlGoods.Append("base_price,sale_price,display_flag,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSqlGoods.Append("integral_rate,barcode,valid_day,sale_no,ly_kl,cost_type,item_in_tax,item_out_tax,");
            strSqlGoods.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,");
            strSqlGoods.Append("combine_sta,data_lock,tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,counter_code");
            strSqlGoods.Append(" from bi_t_item_info ");
            // query "1" selects substring matching on four columns; any other value, including
            // null, uses exact equality. For example, key "12" with query "1" matches a barcode
            // that contains "12" anywhere.
            if (param.query == "1")
            {
                strSqlGoods.AppendFormat(" where  (item_subno like '%{0}%' or barcode like '%{0}%' or item_name like '%{0}%' or item_subname  like '%{0}%') ", SqlText(param.sech_key));
            }
            else
            {
                strSqlGoods.AppendFormat(" where  (item_subno = '{0}' or barcode='{0}' or item_name = '{0}' or item_subname = '{0}') ", SqlText(param.sech_key));
            }
            Utility.Log.WriteDebug(GetType(), "获取商品信息:" + strSqlGoods.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSqlGoods.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<itemInfoResult> itemInfoResultList = JsonHelp.DataTableChangeList<itemInfoResult>(dt);
                if (itemInfoResultList != null && itemInfoResultList.Count > 0)
                {
                    //查询多个条件
                    if (param.query != "1" || itemInfoResultList.Count == 1)
                    {
                        List<itemInfoResult> listgoods = new List<itemInfoResult>();
                        foreach (var itemInfoResult in itemInfoResultList)
                        {
                            // GetGoodsOthers writes price and unit fields onto the item it is
                            // given and returns that same item.
                            itemInfoResult itemInfoResult1 = GetGoodsOthers(param.type, param.branch_no, itemInfoResult.item_no, itemInfoResult);
                            listgoods.Add(itemInfoResult1);
                        }
                        ret.oResult = JsonHelp.ToString(itemInfoResultList);
                    }

                    else//扫码返回多条
                    {
                        ret.oResult = JsonHelp.ToString(itemInfoResultList);
                    }
                }
                // Any non-empty table counts as success with code 1000, even when the list
                // conversion yields nothing and oResult stays unset.
                errorEr = ErrorCode._1000_正常;
                ret.sErrCode = ((int)errorEr).ToString();
                ret.errMsg = "数据正常";
                ret.bResult = true;
            }
            else
            {
                // An empty result is still bResult true; callers tell "not found" apart from
                // success by code 5001.
                errorEr = ErrorCode._5001_数据正常返回_但查无此数据;
                ret.sErrCode = ((int)errorEr).ToString();
                ret.errMsg = "数据正常返回，但查无此数据";
                ret.bResult = true;
            }
            return ret;
        }

        /// <summary>
        ///  获取商品基本单位因子  及  分店商品价格
        /// </summary>
        /// <param name="type"></param>
        /// <param name="branch_no"></param>
        /// <param name="item_no"></param>
        /// <param name="ret"></param>
        /// <returns></returns>
        public itemInfoResult GetGoodsOthers(String type, String branch_no, String item_no, itemInfoResult ret)
        {
            //sql获取商品基本单位因子  
            StringBuilder strSqlGoods = new StringBuilder();
            //查询分店价格  不为总部 时
            if (branch_no != "00" && !string.IsNullOrWhiteSpace(branch_no) && !string.IsNullOrWhiteSpace(item_no))
            {
                // Branch prices are queried only for a non-blank branch other than head office
                // "00" and a non-blank item; otherwise bi_item_priceList is left as it was.
                strSqlGoods.Append("select  branch_no,item_no,price_type,item_price ");
                strSqlGoods.AppendFormat(" from bi_t_item_price where branch_no ='{0}' and item_no='{1}' ", SqlText(branch_no), SqlText(item_no));
                Utility.Log.WriteDebug(this.GetType(), "查询分店机构:" + strSqlGoods.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strSqlGoods.ToString());
                //判断是否为运营中心下发的价格
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Every price row for that branch and item is kept, not just the first.
                    List<bi_t_item_price> retBiItemPrice = JsonHelp.DataTableChangeList<bi_t_item_price>(dt);
                    ret.bi_item_priceList = retBiItemPrice;
                }
            }

            //查询单位表
            if (!string.IsNullOrWhiteSpace(item_no))
            {
                strSqlGoods = new StringBuilder();
                strSqlGoods.Append("select  item_no,unit,unit_factor,memo,is_defa_unit");
                // Item numbers starting with "PK" are matched against the memo column; any other
                // item is matched by item_no on its base-unit row.
                if (item_no.Length >= 2 && item_no.Substring(0, 2) == "PK")
                {
                    strSqlGoods.AppendFormat(" from bi_t_item_unit where memo='{0}' ", SqlText(item_no));
                }
                else
                {
                    strSqlGoods.AppendFormat(" from bi_t_item_unit where item_no='{0}'and memo='基本单位' ", SqlText(item_no));
                }
                Utility.Log.WriteDebug(this.GetType(), "查询单位:" + strSqlGoods.ToString());
                DataTable dtUnit = DbHelperSQL.QueryTable(strSqlGoods.ToString());
                if (dtUnit != null && dtUnit.Rows != null && dtUnit.Rows.Count > 0)
                {
                    List<bi_t_item_unit> bi_t_item_unitList = JsonHelp.DataTableChangeList<bi_t_item_unit>(dtUnit);
                    // Only the first returned row is used, and the query sets no order. With no
                    // rows, unit_factor and unit_no stay unchanged.
                    ret.unit_factor = bi_t_item_unitList[0].unit_factor;
                    ret.unit_no = bi_t_item_unitList[0].unit;
                }
            }
            return ret;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Same quote doubling as in the distribution class: a null value stays null and is
            // formatted as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 智多星没有规格属性功能，直接屏蔽
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TiAdd(List<pmUpdata> models)
        {
            // TiAdd, SelectTiMaster and SelectTiDetail always throw, so callers of the ZD edition
            // must not route spec-attribute requests here.
            throw new NotImplementedException("该版本无此功能");
        }
        /// <summary>
        /// 智多星没有规格属性功能，直接屏蔽
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTiMaster(PosOrderParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }
        /// <summary>
        /// 智多星没有规格属性功能，直接屏蔽
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTiDetail(PosOrderParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }

    }
}
