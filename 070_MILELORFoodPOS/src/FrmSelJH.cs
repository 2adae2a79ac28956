/*
 * Lists terminal-number records for this software and binds the machine to the one the user picks.
 * Form load and the refresh button both call LoadingData, which rebinds the grid. The select
 * button and the Enter key both run btnSet_Click. It reads the chosen jh_no and passes it to
 * SetSrvJhNew, then stores it in SysParam.Jh and closes with DialogResult.OK when that succeeds.
 * SetSrvJhNew sends up to three requests, reusing one sys_jhParam and changing bizType before
 * each. It goes through AliSrvProxy in cloud mode and PosProxy otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmSelJH : FormBase
    {
        public FrmSelJH()
        {
            InitializeComponent();
            // Without this, binding a List<sys_jh> would add a column for every property, on top
            // of the designer's columns that map fields by DataPropertyName.
            dgvJHlist.AutoGenerateColumns = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Answering OK ends the whole application, not just this dialog.
            DialogResult dlg = MILELOR.Food.ControlEx.MessageBoxEx.ShowQuestion("您没有选择机号就要退出吗？");
            if (dlg == DialogResult.OK)
            {
                Application.Exit();
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid has MultiSelect off, so at most one row is selected and SelectedRows[0]
                // is that row.
                if (dgvJHlist.SelectedRows.Count == 0)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("没有选择机号");
                }
                else
                {
                    // Reads the cell by column name; colJHNo is bound to jh_no. A null cell makes
                    // ToString throw, and the catch below handles it.
                    string jh = dgvJHlist["colJHNo", dgvJHlist.SelectedRows[0].Index].Value.ToString();
                    if (string.IsNullOrEmpty(jh))
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("选择的机号不正确");
                        return;
                    }
                    // SetSrvJhNew does not set SysParam.Jh itself, so it is stored here only after
                    // a successful bind.
                    BizResult oRet = SetSrvJhNew(jh);
                    if (oRet.bResult)
                    {
                        SysParam.Jh = jh;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else MILELOR.Food.ControlEx.MessageBoxEx.Show(oRet.errMsg);
                }
            }
            catch (Exception E1)
            {
                // SetSrvJhNew catches its own exceptions, so this mostly covers reading the grid.
                MILELOR.Food.ControlEx.MessageBoxEx.Show("绑定机号异常，请重试！"); 
                Log.WriteLog(typeof(FrmSelJH), E1);
            }            
            
        }

        /// <summary>
        /// Two steps through AliSrvProxy: get_dll_jh checks whether the number is taken, then
        /// update_sys_jh binds it with jh_state "1". On success it sets SysParam.Jh and returns the
        /// terminal hash in oResult. On an exception it returns whatever oRet held at that moment.
        /// </summary>
        private BizResult SetSrvJh(string jhNo)
        {
            BizResult oRet = new BizResult();
            oRet.bResult = false;
            oRet.errMsg = "获取失败";
            try
            {
                Utility.HardwareEx hwEx = new Utility.HardwareEx();
                sys_jhParam iParam = new sys_jhParam();

                iParam.softid = SysParam.softId;
                iParam.branch_no = SysParam.BranchNo;
                iParam.jh_no = jhNo;
                iParam.jh_address = hwEx.GetIPAddress();
                // 用 CPU 序列号 + BIOS 序列号 + 机器名，才较为保险

                string jh_terminal = string.Empty;
                try
                {
                    // The fingerprint is the MD5 of CPU ID, BIOS number and computer name joined
                    // together. If any hardware query throws, only the computer name is hashed, so
                    // one machine can produce two different fingerprints.
                    jh_terminal = HashEncode.GetMD5(hwEx.GetCpuID() + hwEx.GetBIOSNumber() + hwEx.GetComputerName());
                }
                catch
                {
                   jh_terminal= HashEncode.GetMD5(hwEx.GetComputerName());   
                }                
                iParam.jh_terminal = jh_terminal;
             
                iParam.bizType = MILELOR.Food.Model.BizType.get_dll_jh;
                oRet = AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.run_sys_M, iParam);
                object o = oRet.oResult;
                // A returned "1" means the number is already bound to another terminal.
                if(Utils.ToStringEx(o) =="1")
                {
                    oRet.bResult = false;
                    oRet.errMsg = string.Format("机号[{0}]已经被绑定，请选择新的机号绑定", iParam.jh_no);
                }                
                else
                {
                    //开始计算绑定成功
                    iParam.jh_state = "1";
                    
                    iParam.bizType = BizType.update_sys_jh;
                    // If this bind fails, the proxy's own bResult and errMsg go back to the
                    // caller.
                    oRet = AliSrvProxy.WebRequest(pubQueryModel.run_sys_M, iParam);
                    if (oRet.bResult)
                    {
                        SysParam.Jh = jhNo;
                        oRet.errMsg = "获取成功";
                        oRet.oResult = iParam.jh_terminal;

                    }
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return oRet;
        }

        // 因为云模式，增加 机号选择表后，需要使用 新的绑定机号接口 实现 绑定机号
        private BizResult SetSrvJhNew(string jhNo)
        {
            // Three requests in sequence: a validity check, a taken check, then the bind. Example
            // in local mode: get_dll_jh_ws_new, then get_dll_jh, then update_sys_jh_ws_new. In
            // cloud mode each bizType is overwritten right before sending, so all three requests
            // go out as update_sys_jh_ws_new.
            BizResult oRet = new BizResult();
            oRet.bResult = false;
            oRet.errMsg = "获取失败";
            try
            {
                Utility.HardwareEx hwEx = new Utility.HardwareEx();
                sys_jhParam iParam = new sys_jhParam();

                iParam.softid = SysParam.softId;
                iParam.branch_no = SysParam.BranchNo;
                iParam.jh_no = jhNo;
                // 先 判断 机号是否有效
                iParam.bizType = BizType.get_dll_jh_ws_new;
                if (SysParam.IsCloudModel)
                {
                    iParam.bizType = BizType.update_sys_jh_ws_new;
                    oRet = AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.run_sys_M, iParam);
                }
               
                else oRet = PosProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.run_sys_M, iParam);
                if (!oRet.bResult)
                {
                    oRet.bResult = false;
                    // The proxy's error text is replaced with a fixed invalid-number message.
                    oRet.errMsg = string.Format("机号无效，请选择新的机号绑定", iParam.jh_no);
                }
                    
                else
                {
                    
                    // Address and fingerprint are collected only after the number passes the
                    // validity check.
                    iParam.jh_address = hwEx.GetIPAddress();
                    // 用 CPU 序列号 + BIOS 序列号 + 机器名，才较为保险

                    string jh_terminal = string.Empty;
                    try
                    {
                        jh_terminal = HashEncode.GetMD5(hwEx.GetCpuID() + hwEx.GetBIOSNumber() + hwEx.GetComputerName());
                    }
                    catch
                    {
                        jh_terminal = HashEncode.GetMD5(hwEx.GetComputerName());
                    }
                    iParam.jh_terminal = jh_terminal;

                    iParam.bizType = MILELOR.Food.Model.BizType.get_dll_jh;
                    if (SysParam.IsCloudModel)
                    {
                        iParam.bizType = BizType.update_sys_jh_ws_new;
                        oRet = AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.run_sys_M, iParam);
                    }
                        
                    else oRet = PosProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.run_sys_M, iParam);
                    // Only transport or server failure arrives here; an already-bound number comes
                    // back as a successful result with oResult "1".
                    if (!oRet.bResult)
                    {
                        oRet.bResult = false;
                        oRet.errMsg = string.Format("服务连接失败，无法绑定机号[{0}]，请检查网络", iParam.jh_no);
                    }
                    else
                    {
                        object o = oRet.oResult;
                        if (Utils.ToStringEx(o) == "1")
                        {
                            oRet.bResult = false;
                            oRet.errMsg = string.Format("机号[{0}]已经被绑定，请选择新的机号绑定", iParam.jh_no);
                        }
                        else
                        {
                            //开始计算绑定成功
                            iParam.jh_state = "1";
                            
                            // The bind's result, including its errMsg, is returned unchanged to
                            // btnSet_Click.
                            iParam.bizType = BizType.update_sys_jh_ws_new;
                            if (SysParam.IsCloudModel)
                            {
                                oRet = AliSrvProxy.WebRequest(pubQueryModel.run_sys_M, iParam);
                            }
                               
                            else oRet = PosProxy.WebRequest(pubQueryModel.run_sys_M, iParam);
                        }
                    }
                    
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysJh), ex);
                // A fresh failure result replaces any partial response from an earlier step, so
                // the caller never sees a half-finished success.
                oRet = new BizResult();
                oRet.bResult = false;
                oRet.errMsg = "获取失败";
            }
            
            return oRet;
        }

        private void btnFresh_Click(object sender, EventArgs e)
        {
            LoadingData();
        }

        private void FrmSelJH_Load(object sender, EventArgs e)
        {
            LoadingData();
        }

        private void LoadingData()
        {
            List<sys_jh> iList = biz.Select(SysParam.softId, 1);  //获取状态未绑定的机号
            // Each call swaps in a new list, so a refresh fully replaces the rows shown.
            dgvJHlist.DataSource = iList;
        }

        /// <summary>
        /// 回车键选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSelJH_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) 
            {
                // btnSet_Click ignores both arguments, so passing KeyEventArgs is harmless.
                btnSet_Click(sender, e); 
            }
        }

    }
}
