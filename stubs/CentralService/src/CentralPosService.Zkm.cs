// The central service's discount-code cards (折扣码, 036 BizZKM): the cards the back office issues (zkm_info), which a
// till's 打印赠卡卡面 (042 FrmPrintZKM) lists (GetZKMLst) and prints, and whose print count it then raises by their codes
// (UpdatePrintNum).
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 读取折扣码列表 (zkmParam): the company's cards of the branch (or of every branch: '' or '*') whose term meets
        /// the days start_date to end_date (both sent as midnight, so the end counts as its whole day), of the sheet and
        /// the code when given; oResult the cards in zkmResult's fields.
        /// </summary>
        public string GetZKMLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                zkmParam p = req.As<zkmParam>();
                return Done(Store.Query("select * from zkm_info where softid=@softid and (branch_no=@branch or ifnull(branch_no,'') in ('','*'))"
                    + " and (ifnull(@start,'')='' or ifnull(end_date,'')='' or end_date>=@start)"
                    + " and (ifnull(@end,'')='' or ifnull(start_date,'')='' or start_date<date(@end,'+1 day'))"
                    + " and (ifnull(@sheet,'')='' or sheet_no=@sheet) and (ifnull(@zkm,'')='' or zk_barcode=@zkm) order by sheet_no,sheet_sort",
                    "@softid", req.Softid, "@branch", string.IsNullOrEmpty(p.branch_no) ? req.BranchNo : p.branch_no, "@start", p.start_date,
                    "@end", p.end_date, "@sheet", p.sheet_no, "@zkm", p.zkm));
            });
        }

        /// <summary>打印优惠券后修改打印次数 (zkmPrintParam): each card of the codes printed once more; oResult the cards counted.</summary>
        public string UpdatePrintNum(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                List<string> codes = req.As<zkmPrintParam>().Codes ?? new List<string>();
                if (codes.Count == 0)
                    throw new Refused("没有打印的折扣码");
                return Done(codes.Sum(code => Store.Execute("update zkm_info set print_num=ifnull(print_num,0)+1 where softid=@softid and zk_barcode=@code",
                    "@softid", req.Softid, "@code", code)));
            });
        }
    }
}
