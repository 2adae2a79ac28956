using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public partial class BizItemInfo
    {
        private DalItemInfo dalItemInfo = new DalItemInfo();

        /// <summary>
        /// 查询商品列表
        /// </summary>
        public List<bi_item> GetItemInfoList(bi_itemparam param, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAiSearch = false)
        {
            List<bi_item> list = new List<bi_item>();
            try
            {
                list = dalItemInfo.GetItemInfo(param, isMainSearch, isPYMSearch, isPYMAllNum, isAiSearch) ?? new List<bi_item>();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return list;
        }

        /// <summary>
        /// 按商品ID列表取商品信息 (042 FrmSoreExchange: the items behind the listed gifts)
        /// </summary>
        public List<bi_item> GetAllItem(List<int> ids)
        {
            return dalItemInfo.GetAllItem(ids);
        }

        /// <summary>
        /// 按商品ID取商品信息
        /// </summary>
        public bi_item GetItemInfo(string item_id)
        {
            return dalItemInfo.GetItemInfo(SysPara.softid, item_id);
        }

        /// <summary>
        /// 新增商品 (042 FrmNewItemInfo, for a barcode the sale screens don't find): the item goes to
        /// the central service, and once it is accepted it is saved in the local item table (as the
        /// service returns it, with its item_id, when it does), so the scan that follows finds it.
        /// </summary>
        public Result NewItemInfo(bi_item item)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "新增商品失败";
            try
            {
                item.softid = SysPara.softid;
                string json = JsonHelp.ToString<bi_item>(item);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                Result netResult = PosProxy.NetRequest(Condition.新增商品, sjson, md5, SysPara.Key);
                if (!netResult.bResult)
                {
                    result.errMsg = netResult.errMsg;
                    return result;
                }
                result = JsonHelp.ToObject<Result>(netResult.oResult.ToStringEx());
                if (result != null && result.bResult)
                {
                    bi_item saved = result.oResult == null ? null : JsonHelp.ToObject<bi_item>(result.oResult.ToStringEx());
                    if (saved == null || saved.item_id == 0) saved = item;
                    saved.softid = SysPara.softid;
                    result.bResult = dalItemInfo.SaveBiItem(saved);
                    if (!result.bResult) result.errMsg = "商品保存到本地失败";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
                result = new Result { bResult = false, errMsg = ex.Message };
            }
            return result;
        }

        /// <summary>
        /// 按商品自编码取商品信息（条码秤标签里的商品编号）
        /// </summary>
        public bi_item GetItemInfoSubno(string item_subno)
        {
            return dalItemInfo.GetItemInfoSubno(SysPara.softid, item_subno);
        }

        /// <summary>
        /// 全部商品 of the account (042's member storage screens look items up by item_id in it)
        /// </summary>
        public List<bi_item> GetAllItems(int softid)
        {
            return dalItemInfo.GetAllItems(softid);
        }

        /// <summary>
        /// 按商品ID取商品名称、货号、条码 (any status)
        /// </summary>
        public bi_item GetItemInfo2(string item_id)
        {
            return dalItemInfo.GetItemInfo2(SysPara.softid, item_id);
        }

        /// <summary>
        /// 按商品ID取商品信息, stopped and unsaleable items included
        /// </summary>
        public bi_item GetItemInfoNoLimit(string item_id)
        {
            return dalItemInfo.GetItemInfoNew(SysPara.softid, item_id);
        }

        /// <summary>
        /// 按商品ID取商品表信息
        /// </summary>
        public bi_item GetItemInfoItemId(string item_id)
        {
            return dalItemInfo.GetItemInfoItemId(SysPara.softid, item_id);
        }

        /// <summary>
        /// 按条码（主条码、大包装条码、附加条码）取商品
        /// </summary>
        public bi_item QueryItemInfo(string item_barcode)
        {
            List<bi_item> list = dalItemInfo.QueryItemInfo(SysPara.softid, item_barcode).DataTableChangeList<bi_item>();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 按条码、货号、名称或拼音码取商品
        /// </summary>
        public bi_item QueryItemInfoNew(string item_barcode)
        {
            List<bi_item> list = dalItemInfo.QueryItemInfoNew(SysPara.softid, item_barcode).DataTableChangeList<bi_item>();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 按源码（二维码）取商品 (042 FrmStockQuery): the source codes come from the local nz_sour_bar
        /// table, else from the cloud service, else from the source-code server (each found set is
        /// kept locally); their items are read by item id, else by nz_no and size, else by nz_no.
        /// Null when no source resolves the key.
        /// </summary>
        public List<bi_item> GetBi_ItemFromNZNO(string sechkey)
        {
            List<bi_item> items = null;
            try
            {
                DalNZSour dalNZ = new DalNZSour();
                List<Nz_Sour_NO> nz = dalNZ.Selectnz_sour(SysPara.softid, sechkey);//1.取本地 货源表
                if (nz == null || nz.Count <= 0)//2.取 云服务
                {
                    nz = BizSour.GetSourNo(sechkey, false, "");
                    if (nz?.Count > 0) dalNZ.Insert(nz);
                }
                if (nz == null || nz.Count <= 0)//3.取源码服务
                {
                    SourItem siItem;
                    nz = PosProxy.GetNZNO(sechkey, out siItem);
                    if (nz?.Count > 0) dalNZ.Insert(nz);
                }
                if (nz == null || nz.Count <= 0)
                {
                    Log.WriteLog(typeof(BizItemInfo), "该物品非法");
                    return null;
                }
                items = new List<bi_item>();
                foreach (var n in nz)
                {
                    List<bi_item> lst = !string.IsNullOrEmpty(n.Item_Id)
                        ? dalNZ.SelectBiItem(n.SoftId, n.Item_Id)
                        : dalNZ.SelectBiItem(n.SoftId, n.Nz_no, true, n.Item_Size);
                    if (lst?.Count > 0) items.AddRange(lst);
                }
                //容错
                if (items.Count <= 0)
                {
                    items = dalNZ.SelectBiItem(nz[0].SoftId, nz[0].Nz_no, false, "") ?? new List<bi_item>();
                }
                //去重
                items = items.Distinct().ToList();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return items;
        }

        /// <summary>
        /// 导出称重商品列表到当前目录的weighItemList.txt（每行：四位商品ID,商品名称），供AI导入
        /// </summary>
        public bool GetWeighItemList()
        {
            try
            {
                DataTable dt = dalItemInfo.GetWeighItemList();
                if (dt == null)
                    return false;
                StringBuilder sb = new StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    sb.AppendLine(Utils.ToStringEx(row["item_id"]).PadLeft(4, '0') + "," + Utils.ToStringEx(row["item_name"]));
                }
                File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "weighItemList.txt"), sb.ToString(), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return false;
        }

        /// <summary>
        /// 按商品ID取商品信息（042 USaleCard按单据明细的item_id取）
        /// </summary>
        public bi_item GetItemInfo(int softid, int item_id)
        {
            return dalItemInfo.GetItemInfo(softid, item_id.ToString());
        }

        /// <summary>
        /// 明细列表全部显示 (019's food sale screens, after a line is removed)
        /// </summary>
        public void ShowAllPageLine(System.Windows.Forms.Control ctrMain, int type)
        {
            foreach (System.Windows.Forms.Control c in ctrMain.Controls)
            {
                c.Visible = true;
            }
            ctrMain.Refresh();
        }

        /// <summary>
        /// 门店是否经营全部分类 / 该分类 (019's food sale screens take back a held sale's dishes of
        /// the classes this branch sells)
        /// </summary>
        public bool isBranchAllCls()
        {
            return dalItemInfo.isBranchAllCls(SysPara.softid, SysPara.BranchNo);
        }

        public bool isBranchCls(string clsNo)
        {
            return dalItemInfo.isBranchCls(SysPara.softid, SysPara.BranchNo, clsNo);
        }

        /// <summary>
        /// 销售明细上一页 (055 FrmMain's page timer): the count lines before the first line shown
        /// are shown and the others hidden; nothing changes on the first page.
        /// </summary>
        public void WeightShowUpPageLine(List<MILELOR.Cloud.POS.ControlEx.UserItem> list, int count)
        {
            int first = list.FindIndex(x => x.Visible);
            if (count <= 0 || first <= 0) return;
            int start = System.Math.Max(0, first - count);
            for (int i = 0; i < list.Count; i++)
                list[i].Visible = i >= start && i < start + count;
        }

        /// <summary>
        /// 销售明细下一页 (055 FrmMain's page timer): the count lines after the last line shown
        /// are shown and the others hidden; nothing changes on the last page.
        /// </summary>
        public void WeightShowNextPageLine(List<MILELOR.Cloud.POS.ControlEx.UserItem> list, int count)
        {
            int last = list.FindLastIndex(x => x.Visible);
            if (count <= 0 || last < 0 || last >= list.Count - 1) return;
            for (int i = 0; i < list.Count; i++)
                list[i].Visible = i > last && i <= last + count;
        }

        /// <summary>
        /// 明细列表向上翻一行：显示第一个隐藏的行
        /// </summary>
        public void ShowUpPageLine(System.Windows.Forms.Control ctrMain, int type = 0)
        {
            try
            {
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if (ctrMain.Controls[i].Visible == false)
                    {
                        ctrMain.Controls[i].Visible = true;
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 明细列表向下翻一行：可见行超出容器时隐藏最后一个可见行（type 0按高度，1按宽度）
        /// </summary>
        public void ShowNextPageLine(System.Windows.Forms.Control ctrMain, int type = 0)
        {
            try
            {
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if (ctrMain.Controls[nCount - i - 1].Visible == true)
                    {
                        int size = type == 0 ? ctrMain.Controls[i].Height : ctrMain.Controls[i].Width;
                        int room = type == 0 ? ctrMain.Height : ctrMain.Width;
                        if ((type == 0 || type == 1) && (nCount - i) * size > room)
                        {
                            ctrMain.Controls[nCount - i - 1].Visible = false;
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 选中的明细行移到上一行（控件集合的下一个）
        /// </summary>
        public void SelectItemUpNew(System.Windows.Forms.Control ctrMain)
        {
            try
            {
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if ((ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItem).Checked)
                    {
                        if (i + 1 < nCount)
                        {
                            (ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItem).Checked = false;
                            (ctrMain.Controls[i + 1] as MILELOR.Cloud.POS.ControlEx.UserItem).Checked = true;
                            if (ctrMain.Controls[i + 1].Visible == false)
                            {
                                ctrMain.Controls[i + 1].Visible = true;
                            }
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 选中的明细行移到下一行（控件集合的上一个）；剩余行放不下时隐藏末尾一行
        /// </summary>
        public void SelectItemNextNew(System.Windows.Forms.Control ctrMain)
        {
            try
            {
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if ((ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItem).Checked)
                    {
                        if (i > 0)
                        {
                            (ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItem).Checked = false;
                            (ctrMain.Controls[i - 1] as MILELOR.Cloud.POS.ControlEx.UserItem).Checked = true;
                            if ((nCount - i + 1) * ctrMain.Controls[i].Height > ctrMain.Height)
                            {
                                ctrMain.Controls[nCount - i].Visible = false;
                            }
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 选中的菜品行移到上一行 (043's food sale screen, whose lines are UserItemFood), as SelectItemUpNew
        /// </summary>
        public void SelectJSItemUp(System.Windows.Forms.Control ctrMain)
        {
            try
            {
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if ((ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItemFood).Checked)
                    {
                        if (i + 1 < nCount)
                        {
                            (ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItemFood).Checked = false;
                            (ctrMain.Controls[i + 1] as MILELOR.Cloud.POS.ControlEx.UserItemFood).Checked = true;
                            if (ctrMain.Controls[i + 1].Visible == false)
                            {
                                ctrMain.Controls[i + 1].Visible = true;
                            }
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 选中的菜品行移到下一行 (043's food sale screen), as SelectItemNextNew
        /// </summary>
        public void SelectJSItemNext(System.Windows.Forms.Control ctrMain)
        {
            try
            {
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if ((ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItemFood).Checked)
                    {
                        if (i > 0)
                        {
                            (ctrMain.Controls[i] as MILELOR.Cloud.POS.ControlEx.UserItemFood).Checked = false;
                            (ctrMain.Controls[i - 1] as MILELOR.Cloud.POS.ControlEx.UserItemFood).Checked = true;
                            if ((nCount - i + 1) * ctrMain.Controls[i].Height > ctrMain.Height)
                            {
                                ctrMain.Controls[nCount - i].Visible = false;
                            }
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 从服务器取其他图片 (a member's picture: objpic.vip_no) and write it to the small or big
        /// path that imageType names. Returns true only after the file is written.
        /// </summary>
        public bool GetSerPic(PicPath objpic)
        {
            bool boolret = false;
            try
            {
                string jsonstr = JsonHelp.ToString(objpic);
                string strrequest = IOEDString.Request(jsonstr, SysPara.Key.Substring(0, 8));
                string key = HashEncode.GetMD5(strrequest);
                Result RestServrResult = PosProxy.NetRequest(Condition.获取其他商品大图, strrequest, key, SysPara.Key);
                if (RestServrResult.bResult)
                {
                    DownDataReult downret = JsonHelp.ToObject<DownDataReult>(Utils.ToStringEx(RestServrResult.oResult));
                    if (downret != null && downret.boolReturn && downret.sMd5 == HashEncode.GetMD5(downret.bData))
                    {
                        string filename = objpic.imageType == "small" ? objpic.smallPic : objpic.bigPic;
                        string dirstr = Path.GetDirectoryName(filename);
                        if (!Directory.Exists(dirstr))
                        {
                            Directory.CreateDirectory(dirstr);
                        }
                        File.WriteAllBytes(filename, downret.bData);
                        boolret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return boolret;
        }
    }
}
