using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 会员暂存: the local sale lookups of 042's member storage screens (FrmVipStorInsNew,
    /// FrmVipGoodsIn) and their storage voucher.
    /// </summary>
    public partial class BizSale
    {
        /// <summary>
        /// 最大销售单号 of this terminal's sales (sheet type 11)
        /// </summary>
        public string GetMaxSheetNo()
        {
            return new DalSale().GetMaxSheetNoToVip();
        }

        /// <summary>
        /// 会员最近一次销售单号
        /// </summary>
        public string GetVipMaxSheetNo(string vipNo)
        {
            return new DalSale().GetMaxSheetNoToVip(vipNo);
        }

        /// <summary>
        /// 销售单的会员卡号 (empty when the sale has no member)
        /// </summary>
        public string GetSheetNoVipNo(string sheetNo)
        {
            return new DalSale().GetVipNoBySheetNo(sheetNo);
        }

        /// <summary>
        /// 销售单头部 (pos_v_master) of a sheet
        /// </summary>
        public DataTable GetSaleMaster(int softid, string sheetNo)
        {
            return new DalSale().GetSaleMaster(softid, sheetNo);
        }

        /// <summary>
        /// 按编码查询销售单明细: one line per item of the sheet with its summed quantity
        /// (item_subno narrows it to the item of that code or bar code)
        /// </summary>
        public List<pos_detail> DetailQueryByCode(pos_detailParam param)
        {
            return new DalSale().SelectByCode(param).DataTableChangeList<pos_detail>();
        }

        /// <summary>
        /// 打印会员存货凭证 (title given; printType names the voucher kind)
        /// </summary>
        public bool PrintInsData(string title, List<vip_storlistResult> items, vip_infoResult vipInfo, ref string errMsg, int printNum, PrintType printType)
        {
            return PrintInsData(new VipStorePrintData { title = title, is_out_print = false }, items, vipInfo, ref errMsg, printNum);
        }

        /// <summary>
        /// 打印会员存取货凭证: per item the quantity stored before, this time's quantity and the
        /// total after it; printNum copies (none when 0 or less).
        /// </summary>
        public bool PrintInsData(VipStorePrintData model, List<vip_storlistResult> items, vip_infoResult vipInfo, ref string errMsg, int printNum)
        {
            bool ret = false;
            try
            {
                string title = model.title + "\n";
                StringBuilder text = new StringBuilder();
                text.AppendFormat("工号:{0} 机号:{1}\n", SysPara.operId, SysPara.Jh);
                text.AppendFormat("门店:{0}\n", BizBranchInfo.GetBranch_name(SysPara.BranchNo));
                text.AppendFormat("时间:{0}\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                if (!string.IsNullOrWhiteSpace(model.sale_man))
                {
                    text.AppendFormat("营业员:{0}\n", string.IsNullOrWhiteSpace(model.sale_man_name) ? model.sale_man : model.sale_man_name);
                }
                if (vipInfo != null)
                {
                    text.AppendFormat("会员卡号:{0}\n", vipInfo.vip_no);
                    text.AppendFormat("会员名称:{0}\n", vipInfo.vip_name);
                }
                text.Append("--------------------------------\n");
                text.Append("品名\n");
                text.Append(model.is_out_print ? "    原存量  本次取量  剩余量\n" : "    原存量  本次存量  总存量\n");
                text.Append("--------------------------------\n");
                int i = 1;
                foreach (vip_storlistResult item in items ?? new List<vip_storlistResult>())
                {
                    text.AppendFormat("{0}.{1}\n", i++, item.item_name);
                    text.AppendFormat("    {0}  {1}  {2}\n", Print.GetPrintText(BizCommon.FormatQty(item.totalqty), 8),
                        Print.GetPrintText(BizCommon.FormatQty(item.now_qty), 8), BizCommon.FormatQty(item.all_qty));
                }
                text.Append("--------------------------------\n");
                text.Append("会员签名:\n");
                for (int j = 0; j < printNum; j++)
                {
                    ret = Printer.Print(title, text.ToString(), null, ref errMsg);
                    if (!ret) break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                return false;
            }
            return ret;
        }
    }
}
