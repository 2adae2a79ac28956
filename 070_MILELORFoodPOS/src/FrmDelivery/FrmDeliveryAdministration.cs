/*
 * Loads delivery orders from a remote query into a grid and lets the operator tick rows to refund
 * or settle them. Loading the form starts a background thread that runs GetDeliveryMasterList.
 * That method builds search parameters from the three text boxes and SysParam, queries, and hands
 * the rows to DataGridViewBand on the grid's thread. The refund and settle buttons gather the
 * ticked order numbers (settle also takes each receivable) and pass them to a new background
 * thread. That thread calls BizSale once per order and then re-runs the query to refresh the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using System.Threading;

namespace MILELOR.Food.POS.FrmDelivery
{
    public partial class FrmDeliveryAdministration : FormBase
    {
        /// <summary>
        /// Used from the UI thread's form and from every refund and settle worker thread started
        /// below.
        /// </summary>
        private BizSale bizSale = new BizSale();
        public FrmDeliveryAdministration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取外送订单
        /// </summary>
        private void GetDeliveryMasterList()
        {
            // Created up front so the catch block can set its fields even when the query throws
            // before any result is assigned.
            PageQueryResult<pos_master> result = new PageQueryResult<pos_master>();
            PosSaleParam saleParam = new PosSaleParam();
            string sType = string.Empty;
            string strSqlKeyValue = string.Empty;

            try
            {
                // 初始化搜索参数
                saleParam.sheetNo = txtOrder.Text.Trim();
                saleParam.posWmtel.cust_name = txtName.Text.Trim();// 订单人姓名
                saleParam.posWmtel.cust_tel = txtPhone.Text.Trim();// 订餐人电话
                saleParam.bizType = BizType.PosSaleSearch;
                saleParam.softid = SysParam.softId;
                saleParam.BranchNo = SysParam.BranchNo;
                saleParam.Jh = SysParam.Jh;
                // 执行条件查询
                result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_master>(pubQueryModel.Delivery, saleParam);
                // A false bResult does nothing at all: the grid keeps its old rows and no message
                // is shown.
                if (result.bResult)
                {
                    // 跨线程操作控件
                    // InvokeRequired  表示是否在非创建线程上执行此操作
                    if (dgvDetail.InvokeRequired)
                    {
                        // This method runs on worker threads (form load, after refund or settle)
                        // and on the UI thread (query button), so grid access is marshalled;
                        // Invoke blocks the worker until binding finishes.
                        dgvDetail.Invoke(new ThreadStart(() =>
                        {
                            DataGridViewBand(result.LstResult);
                        }));
                    }
                    else
                    {
                        DataGridViewBand(result.LstResult);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query is logged and shown to the user; the grid keeps the rows it
                // showed before.
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                // A query that ends after the form has closed has no one to tell.
                if (this.IsDisposed || !this.IsHandleCreated)
                    return;
                if (dgvDetail.InvokeRequired)
                {
                    dgvDetail.Invoke(new ThreadStart(() =>
                    {
                        MessageBoxEx.Show(ex.Message);
                    }));
                }
                else
                {
                    MessageBoxEx.Show(ex.Message);
                }
            }
        }


        public void DataGridViewBand(List<pos_master> MasterList)
        {
            // A null list leaves the current rows in place, while an empty list clears the grid.
            if (MasterList != null)
            {
                dgvDetail.Rows.Clear();
                for (int i = 0; i < MasterList.Count; i++)
                {
                    // Values go in by position in column order ColRadio, ColOrderNum,
                    // ColReceivable, ColName, ColPhone, ColAddr, so reordering the designer
                    // columns means changing this call; each row starts unticked, which the
                    // handlers' Boolean casts depend on.
                    dgvDetail.Rows.Add(false, MasterList[i].sheet_no, MasterList[i].real_amt, MasterList[i].cust_name, MasterList[i].cust_tel, MasterList[i].cust_addr);
                }
            }
        }
        #region 按钮事件

        #region 全选事件
        /// <summary>
        ///  全选
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still in edit so its ticked state is what the loop reads.
            dgvDetail.EndEdit();
            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                // Only unticked rows change; rows ticked, unticked, unticked all end up ticked.
                if (!(Boolean)dgvDetail.Rows[i].Cells["ColRadio"].Value)
                {
                    dgvDetail.Rows[i].Cells["ColRadio"].Value = true;
                }
            }

        }
        #endregion

        #region 反选

        /// <summary>
        /// 反选
        /// </summary>

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            dgvDetail.EndEdit();

            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                // Each row is flipped, so ticked, unticked becomes unticked, ticked.
                if ((Boolean)dgvDetail.Rows[i].Cells["ColRadio"].Value)
                {
                    dgvDetail.Rows[i].Cells["ColRadio"].Value = false;
                }
                else
                {
                    dgvDetail.Rows[i].Cells["ColRadio"].Value = true;
                }
            }

        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        private void buttonEx5_Click(object sender, EventArgs e)
        {
            GetDeliveryMasterList();
        }
        #endregion

        #region 退单
        /// <summary>
        /// 退单
        /// </summary>
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            List<string> lstShetNum = new List<string>();
            dgvDetail.EndEdit();
            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                if ((Boolean)dgvDetail.Rows[i].Cells["ColRadio"].Value)
                {
                    // Ticked rows whose order number is empty are left out of the refund.
                    if (!string.IsNullOrEmpty(dgvDetail.Rows[i].Cells["ColOrderNum"].Value.ToString()))
                    {
                        lstShetNum.Add(dgvDetail.Rows[i].Cells["ColOrderNum"].Value.ToString());
                    }
                }
            }
            if (lstShetNum.Count > 0)
            {
                MessageBoxEx.Show("后台自动退单!");
                // The list travels as the thread's object argument and DeliveryRetSale casts it
                // back; the thread starts only after the message box call returns.
                Thread th = new Thread(DeliveryRetSale);
                th.IsBackground = true;
                th.Start(lstShetNum);
            }
            else
            {
                MessageBoxEx.Show("请先选中一行数据!");
            }

        }
        #region 外送退单
        private void DeliveryRetSale(object obj)
        {
            List<string> lstShetNum = obj as List<string>;
            // Any argument other than a List<string> ends the thread without doing anything.
            if (lstShetNum == null) return;// 防止传参错误
            for (int i = 0; i < lstShetNum.Count; i++)
            {
                BizResult result = new BizResult();
                // Each order is sent on its own with ret_flag "1"; the returned result is not
                // checked, so the loop goes on to the next order either way.
                result = bizSale.DeliveryRetSale(new PosSaleParam
                {
                    master = new pos_master
                    {
                        sheet_no = lstShetNum[i],
                        softid = SysParam.softId,
                        ret_flag = "1"

                    },
                });
            }
            // Runs on this worker thread, which is why GetDeliveryMasterList marshals its grid
            // update.
            GetDeliveryMasterList();///刷新列表 重新查询 过滤已处理的数据行
        }
        #endregion
        #endregion

        #region 结单
        /// <summary>
        /// 结单
        /// </summary>
        private void buttonEx3_Click(object sender, EventArgs e)
        {
            // Keyed by order number, so two ticked rows with the same order number make Add throw.
            Dictionary<string, decimal?> lstShetNum = new Dictionary<string, decimal?>();//key 单号 value 应收
            dgvDetail.EndEdit();
            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                if ((Boolean)dgvDetail.Rows[i].Cells["ColRadio"].Value)
                {
                    if (!string.IsNullOrEmpty(dgvDetail.Rows[i].Cells["ColOrderNum"].Value.ToString()))
                    {
                        // A null receivable cell becomes 0 through Convert.ToDecimal.
                        lstShetNum.Add(dgvDetail.Rows[i].Cells["ColOrderNum"].Value.ToString(), Convert.ToDecimal(dgvDetail.Rows[i].Cells["ColReceivable"].Value));
                    }
                }
            }
            if (lstShetNum.Count > 0)
            {
                MessageBoxEx.Show("后台自动结单!");
                Thread th = new Thread(DeliverySavaPay);
                th.IsBackground = true;
                th.Start(lstShetNum);
            }
            else
            {
                MessageBoxEx.Show("请先选中一行数据!");
            }
        }

        private void DeliverySavaPay(object obj)
        {
            Dictionary<string, decimal?> lstShetNum = obj as Dictionary<string, decimal?>;
            if (lstShetNum == null) return;// 防止传参错误
            // Orders are settled one by one; SaveSale logs and swallows its own exceptions, so one
            // failing order does not stop the others.
            foreach (KeyValuePair<string, decimal?> kvp in (lstShetNum))
            {
                SaveSale(kvp.Key, kvp.Value);
            }
            // Re-queries after all orders are sent so the grid shows the current state.
            GetDeliveryMasterList();
        }

        //结单跳转到售卖界面 后台结单
        private void SaveSale(string sheetNo, decimal? SaleAmt)
        {
            try
            {
                BizResult result = new BizResult();
                result.bResult = false;
                // A blank or whitespace-only order number sends no request.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    return;
                }
                // 更新内存表和主表 打印明细
                PosSaleParam sParam = new PosSaleParam();
                sParam.softid = SysParam.softId;
                sParam.sheetNo = sheetNo;
                sParam.BranchNo = SysParam.BranchNo;
                sParam.IsSave = true;
                sParam.isNew = false;
                #region 封装残单Model
                sParam.master = new pos_master();
                #region 封装主表Model
                // The receivable is used as real, paid and original amount; a receivable of 58.00
                // gives real_amt, pay_amt and org_amt of 58.00 and one payment line of 58.00.
                sParam.master.real_amt = SaleAmt; // 实收金额
                sParam.master.ml_amt = 0;
                sParam.master.pay_amt = SaleAmt;  // 义收金额
                sParam.master.service_amt = 0;    // 服务费
                sParam.master.pay_status = "02";   //--付款状态D 未付款01 部分付款02全部付款99
                sParam.master.free_amt = 0;
                sParam.master.order_amt = 0;  // 点菜金额-总金额
                sParam.master.vip_no = string.Empty; // 会员卡号
                sParam.master.org_amt = SaleAmt;  // 原始金额 订单总金额-优惠
                sParam.master.sheet_no = sheetNo; // 订单号
                sParam.master.softid = SysParam.softId;
                #endregion
                #region 封装支付表Model
                sParam.posPays = new List<pos_pay>();
                pos_pay pos_pay = new pos_pay();
                #region 支付model属性
                pos_pay = new pos_pay();
                pos_pay.sheet_no = sParam.master.sheet_no;
                // The settlement carries a single payment line, so its sort number is 1.
                pos_pay.sheet_sort = 1;
                pos_pay.card_no = "";
                pos_pay.isNew = true;
                pos_pay.oper_date = DateTime.Now;
                pos_pay.pay_amt = SaleAmt;
                pos_pay.pay_type = "01";// 支付类型
                pos_pay.pay_way = "100"; //支付方式
                pos_pay.softid = SysParam.softId;
                pos_pay.trade_no = "";
                #endregion
                sParam.posPays.Add(pos_pay);
                #endregion
                #endregion
                // 发送请求
                result = bizSale.DeliverySavaPay(sParam);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

        }
        #endregion
        #endregion

        #region 窗体初始化
        private void FrmDeliveryAdministration_Load(object sender, EventArgs e)
        {
            // Querying off the UI thread lets the form appear without waiting; as a background
            // thread it does not keep the process alive after the app exits.
            Thread th = new Thread(GetDeliveryMasterList);
            th.IsBackground = true;
            th.Start();
        }

        #endregion
    }
}
