/*
 * Reads classification rows, and in GetInfoList brand or supplier rows, through DalItemCls. Each
 * DataTable row is mapped into a bi_cls holding cls_no, cls_name and, where available, parent_no.
 * GetSpcePack only checks whether DalItemCls.GetSpcePackList returns any rows. Every method
 * catches exceptions, logs them under BizItemCls and returns whatever it had built so far, or its
 * default.
 */
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Tools.BLL
{
    public class BizItemCls
    {
        /// <summary>
        /// 获取分类，两个地方调用
        /// 1.商品资料分类，需要排除isnocode=1的分类
        /// 2.无码商品，需要查找指定范围id的分类
        /// </summary>
        /// <param name="isNocode">isnocode==true,需要排除isnocode==1的分类;否则,正常查找</param>
        public List<bi_cls> GetBiClsList(bi_clsparam param, bool isNocode = false)
        {
            List<bi_cls> list = new List<bi_cls>();
            try
            {
                DalItemCls bll = new DalItemCls();
                // isNocode is passed straight to DalItemCls.GetList, which applies the filtering.
                // A null table would throw on dt.Rows, which is logged, and the empty list is
                // returned.
                DataTable dt = bll.GetList(param, isNocode);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    bi_cls model = new bi_cls();
                    model.cls_name = dt.Rows[i]["cls_name"].ToStringEx();
                    model.cls_no = dt.Rows[i]["cls_no"].ToStringEx();
                    // parent_no is read without a column check, so the table from GetList must
                    // contain it. Otherwise the indexer throws and only the rows mapped so far are
                    // returned.
                    model.parent_no = dt.Rows[i]["parent_no"].ToStringEx();
                    list.Add(model);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return list;
        }
        /// <summary>
        /// 获取分类名称信息
        /// </summary>
        public bi_cls GetClsInfo(string clsNo)
        {
            bi_cls model = new bi_cls();
            try
            {
                // A null, empty or whitespace clsNo returns the placeholder name 未知分类 without a
                // database call; cls_no is left unset.
                if (string.IsNullOrWhiteSpace(clsNo))
                {
                    model.cls_name = "未知分类";
                    return model;
                }
                DalItemCls bll = new DalItemCls();
                DataTable dt = bll.GetClsInfo(clsNo);
                if (dt != null)
                {
                    // Only the first row is used, because the loop breaks after one pass. With no
                    // rows, the model constructed at the top is returned with no name set.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        model = new bi_cls();
                        model.cls_name = dt.Rows[i]["cls_name"].ToStringEx();
                        model.cls_no = dt.Rows[i]["cls_no"].ToStringEx();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return model;
        }

        /// <summary>
        /// 获取分类或者品牌或者供应商列表
        /// kwsy_clsback里面没有parent_no这个字段   只有bi_clsback有
        /// </summary>
        public List<bi_cls> GetInfoList(bi_clsparam param, bool isNocode=false,int type=0)
        {
            List<bi_cls> list = new List<bi_cls>();
            try
            {
                DalItemCls bll = new DalItemCls();
                // GetList always runs first. Type 1 replaces its table with the brand table, type
                // 2 with the supplier table, and any other type keeps the classification table.
                DataTable dt = bll.GetList(param,isNocode);
                if (type==1)
                    dt = bll.GetBrandList(param);
                else if (type==2)
                    dt=bll.GetSupList(param);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    bi_cls model = new bi_cls();
                    model.cls_name = dt.Rows[i]["cls_name"].ToStringEx();
                    model.cls_no = dt.Rows[i]["cls_no"].ToStringEx();
                    // The column check lets tables without parent_no be mapped without throwing,
                    // and a blank value also leaves parent_no unset.
                    if (dt.Rows[i].Table.Columns.Contains("parent_no")&&dt.Rows[i]["parent_no"]!=null && !string.IsNullOrWhiteSpace(dt.Rows[i]["parent_no"].ToString()))
                        model.parent_no = dt.Rows[i]["parent_no"].ToStringEx();
                    list.Add(model);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return list;
        }

        /// <summary>
        /// 获取空规格信息
        /// 返回值设计：
        /// true：服务器有空规格信息
        /// false：服务器没有空规格信息
        /// </summary>
        public bool GetSpcePack(bi_itemparam param)
        {
            bool isExist = false;
            try
            {
                DalItemCls bll = new DalItemCls();
                DataTable dt = bll.GetSpcePackList(param);
                // Any row at all counts as existing. An exception, including one from a null
                // table, leaves the result false, the same as no rows.
                if (dt.Rows.Count>0)
                {
                    //服务器有空的规格信息
                    isExist = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex);
            }
            return isExist;
        }
        
    }
}
