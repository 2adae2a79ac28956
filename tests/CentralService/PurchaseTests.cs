using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 采购入库 / 采购退货 (042 FrmBuyInbound, FrmBuyOutbound through 036 BizCaiGou): an approved purchase order of two lines
    /// that the back office put in the store is brought in by its number and received (进货单 kept, the order part
    /// received); once the back office approved the receipt, one of its lines is returned with no supplier picked (退货单
    /// kept, with the receipt's supplier) and shows as returned from it.
    /// </summary>
    [Collection("PosData")]
    public class PurchaseTests : CloudTerminal
    {
        public PurchaseTests()
        {
            CentralServer.Company(9503);
            CentralServer.Sql("insert or replace into po_master(softid,sheet_no,sup_no,sup_name,branch_no,sheet_amt,approve_flag,order_status) values(9503,'PO0001','S01','水厂','0001',18,'1','00')",
                "insert or replace into po_detail(softid,sheet_no,sheet_sort,item_id,item_subno,item_name,unit_no,in_qty,sub_qty,give_qty,org_prc,real_prc,sub_amt)"
                    + " values(9503,'PO0001',1,11,'A11','矿泉水','瓶',10,10,0,1.2,1.2,12),(9503,'PO0001',2,12,'A12','可乐','瓶',4,4,0,1.5,1.5,6)");
            Assert.True(Login(9503, "1002", "123").bResult);
        }

        private static List<T> Rows<T>(Result res)
        {
            Assert.True(res.bResult, res.errMsg);
            return JsonHelp.ToObject<List<T>>(Utils.ToStringEx(res.oResult, false));
        }

        [Fact]
        public void PurchaseOrder_Received_ThenALineReturned()
        {
            BizCaiGou biz = new BizCaiGou();
            PosOrderParam order = new PosOrderParam { softid = SysPara.softid, sheetNo = "PO0001", branchNo = SysPara.BranchNo, appFlag = "1", PageSize = 9999999 };
            Assert.Equal("1", Assert.Single(Rows<po_masterResult>(biz.SelectPoMaster(order))).approve_flag);
            List<po_detailResult> lines = Rows<po_detailResult>(biz.SelectPoDetail(order));
            Assert.Equal(2, lines.Count);
            Assert.Equal(1.2M, biz.GetPIRealPrc(SysPara.softid, SysPara.BranchNo, 11, "S01", "瓶", PriEnum.入库价格));

            Result received = biz.AddPI(new PIInfo
            {
                softid = SysPara.softid, branch_jg = SysPara.BranchNo,
                Master = new pi_masterResult { softid = SysPara.softid, voucher_no = "PO0001", sup_no = "S01", sup_name = "水厂", branch_no = "0001", oper_id = "1002", deal_man = "0",
                    sheet_amt = 18M, pos_frm = "PC", oper_date = DateTime.Now, pay_date = DateTime.Now, m_memo = "[PC]" },
                Details = lines.Select(l => new pi_detailResult { softid = SysPara.softid, sheet_sort = l.sheet_sort, item_id = l.item_id, item_subno = l.item_subno, item_name = l.item_name,
                    voucher_no = "PO0001", voucher_sort = l.sheet_sort ?? 0, unit_no = l.unit_no, in_qty = l.in_qty, sub_qty = l.sub_qty, give_qty = 0, org_prc = l.org_prc, real_prc = l.real_prc, sub_amt = l.sub_amt }).ToList()
            });
            Assert.True(received.bResult, received.errMsg);
            string piNo = Utils.ToStringEx(received.oResult);
            Assert.Equal(2, biz.GetPIDetail("PO0001").Count);
            Assert.Equal("01", Column(CentralServer.Query("select order_status from po_master where softid=9503"), "order_status"));

            CentralServer.Sql("update pi_master set approve_flag='1' where softid=9503");
            PosOrderParam receipt = new PosOrderParam { softid = SysPara.softid, sheetNo = piNo, branchNo = SysPara.BranchNo, appFlag = "1" };
            Assert.Equal("S01", Assert.Single(Rows<pi_masterResult>(biz.SelectMaster(receipt))).sup_no);
            pi_detailResult line = Rows<pi_detailResult>(biz.SelectDetail(receipt)).Single(l => l.item_id == 12);
            Result returned = biz.AddRO(new roInfo
            {
                softid = SysPara.softid, branch_jg = SysPara.BranchNo,
                Master = new ro_masterResult { softid = SysPara.softid, voucher_no = piNo, branch_no = "0001", oper_id = "1002", sheet_amt = 3M, oper_date = DateTime.Now, m_memo = "[PC]" },
                Details = new List<ro_detailResult> { new ro_detailResult { softid = SysPara.softid, sheet_sort = 1, item_id = 12, item_name = "可乐", voucher_no = piNo, voucher_sort = line.sheet_sort,
                    unit_no = "瓶", in_qty = 2, sub_qty = 2, real_prc = 1.5M, sub_amt = 3M } }
            });

            Assert.True(returned.bResult, returned.errMsg);
            Assert.Equal(2M, Assert.Single(biz.GetRODetail(piNo)).in_qty);
            Assert.Equal("1", Assert.Single(Rows<pi_masterResult>(biz.SelectMaster(receipt))).ret_flag);
            Assert.Equal("S01/水厂", Column(CentralServer.Query("select sup_no || '/' || sup_name as s from ro_master where sheet_no='" + returned.oResult + "'"), "s"));
        }

        /// <summary>
        /// An order of one of the branch's stores is found from the branch, as the tills send it; received with no store
        /// or supplier picked (the screen's lists lacked them), the receipt keeps the order's and is found for a return.
        /// </summary>
        [Fact]
        public void StoreOrder_FoundFromTheBranch_ReceiptKeepsItsStoreAndSupplier()
        {
            CentralServer.Sql("update po_master set branch_no='000101' where softid=9503 and sheet_no='PO0001'");
            BizCaiGou biz = new BizCaiGou();
            PosOrderParam order = new PosOrderParam { softid = SysPara.softid, sheetNo = "PO0001", branchNo = SysPara.BranchNo, appFlag = "1", PageSize = 9999999 };
            Assert.Equal("000101", Assert.Single(Rows<po_masterResult>(biz.SelectPoMaster(order))).branch_no);
            po_detailResult l = Rows<po_detailResult>(biz.SelectPoDetail(order)).First();

            Result received = biz.AddPI(new PIInfo
            {
                softid = SysPara.softid, branch_jg = SysPara.BranchNo,
                Master = new pi_masterResult { softid = SysPara.softid, voucher_no = "PO0001", oper_id = "1002", deal_man = "0", sheet_amt = l.sub_amt, pos_frm = "PC", oper_date = DateTime.Now },
                Details = new List<pi_detailResult> { new pi_detailResult { softid = SysPara.softid, sheet_sort = 1, item_id = l.item_id, item_name = l.item_name, voucher_no = "PO0001",
                    voucher_sort = 1, unit_no = l.unit_no, in_qty = l.in_qty, sub_qty = l.sub_qty, real_prc = l.real_prc, sub_amt = l.sub_amt } }
            });
            Assert.True(received.bResult, received.errMsg);
            CentralServer.Sql("update pi_master set approve_flag='1' where softid=9503");

            pi_masterResult pi = Assert.Single(Rows<pi_masterResult>(biz.SelectMaster(new PosOrderParam { softid = SysPara.softid, sheetNo = Utils.ToStringEx(received.oResult), branchNo = SysPara.BranchNo, appFlag = "1" })));
            Assert.Equal("000101/S01/水厂", pi.branch_no + "/" + pi.sup_no + "/" + pi.sup_name);
        }

        /// <summary>
        /// With 按单退货 required (IsByInSheetRet "1"), 采购退货 (FrmBuyOutbound) saves the return of a receipt brought in
        /// by its number (Enter, then 确定), and the return's line points at the receipt's line by its sort.
        /// </summary>
        [Fact]
        public void ReturnByReceiptRequired_LoadedReceipt_IsSavedAgainstItsLine()
        {
            BizCaiGou biz = new BizCaiGou();
            Result received = biz.AddPI(new PIInfo
            {
                softid = SysPara.softid, branch_jg = SysPara.BranchNo,
                Master = new pi_masterResult { softid = SysPara.softid, sup_no = "S01", sup_name = "水厂", branch_no = "0001", oper_id = "1002", deal_man = "0", sheet_amt = 6M, pos_frm = "PC", oper_date = DateTime.Now },
                Details = new List<pi_detailResult> { new pi_detailResult { softid = SysPara.softid, sheet_sort = 2, item_id = 12, item_name = "可乐", unit_no = "瓶", in_qty = 4, sub_qty = 4, org_prc = 1.5M, real_prc = 1.5M, sub_amt = 6M } }
            });
            Assert.True(received.bResult, received.errMsg);
            string piNo = Utils.ToStringEx(received.oResult);
            CentralServer.Sql("update pi_master set approve_flag='1' where softid=9503");
            Exec(DbOperate.Down, "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,item_status,sale_flag,stock_flag) values(9503,12,'01','00','A12','6900000000012','可乐','瓶',3,'01','1','1')",
                "insert into sys_system_branch(softid,branch_no,sys_id,sys_value) values(9503,'" + SysPara.BranchNo + "','IsByInSheetRet','1')");
            DataCache.DelCache(SysIds.IsByInSheetRet);

            List<string> messages = new List<string>();
            using (FrmBuyOutbound frm = new FrmBuyOutbound())
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    FrmMessage3 box = Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault();
                    if (box == null) return;
                    messages.Add(box.msg);
                    box.Close();
                };
                timer.Start();
                typeof(FrmBuyOutbound).GetMethod("LoadVar", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);
                TextBox orderNo = (TextBox)frm.Controls.Find("txtOrderNo", true)[0];
                orderNo.Text = piNo;
                typeof(FrmBuyOutbound).GetMethod("txtOrderNo_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { orderNo, new KeyEventArgs(Keys.Enter) });
                typeof(FrmBuyOutbound).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            }
            DataCache.DelCache(SysIds.IsByInSheetRet);

            Assert.Equal(new[] { "退货成功,请在后台审核" }, messages);
            ro_detailResult line = Assert.Single(biz.GetRODetail(piNo));
            Assert.Equal("4:2", line.in_qty.Value.ToString("0") + ":" + line.voucher_sort);
        }
    }
}
