/*
 * Face-recognition handlers for the member-info form; the face and face-delete buttons do nothing
 * unless the IsFaceVip system value is "1". The face button branches on the form's state. In Query
 * it recognises a face through vPayController and searches for the member bound to the resulting
 * ID. In Edit and Insert it registers the member's face and rejects an ID already bound to another
 * member. Each remote call runs on a Task, and the resulting ID is kept in the shared field
 * vpayfaceId as SysPara.softid, an underscore, then the returned value. A pay-detail popup and the
 * form's Dispose are also here.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ControlEx.TEXT;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.Service;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfoNew : FrmBase
    {
        /// <summary>
        /// Runs one of three flows chosen by state, and any other state does nothing. The try only
        /// covers the work done before each Task starts; exceptions thrown inside a started Task
        /// are not caught here.
        /// </summary>
        private void bntFace_Click(object sender, EventArgs e)
        {
            //非人脸会员
            if (BizSystem.GetValue(SysIds.IsFaceVip, false) != "1") return;
            try
            {
                // Built once on the UI thread and captured by whichever Task the branch starts.
                VPayParam vpay = new VPayParam(0);
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                //创建人脸ID               
                if (state == VipState.Query)
                {

                    Log.OperLog("人脸识别");

                    // Recognition and lookup run on a Task so the click handler returns at once.
                    Task.Factory.StartNew(() =>
                    {
                        var result = vPayController.AIFacerecognition(vpay, payInfo.bwPayVer);
                        // In this flow the face ID comes from ret_info, while the register flows
                        // read ret_data. For example, softid "S01" and ret_info "abc" give
                        // vpayfaceId "S01_abc".
                        if (result.ret_code == "1")
                        {
                            vpayfaceId = SysPara.softid + "_" + result.ret_info;
                            Log.OperLog("人脸识别 人脸ID：" + vpayfaceId);
                            // The member search runs only when no member is loaded; with
                            // objVipInfo already set, the ID is only stored and logged.
                            if (objVipInfo == null)
                            {

                                SetVipPic(string.Empty, string.Empty);

                                // Leaves before any thread or wait form is created when VIP
                                // service is off or the network is marked lost.
                                if (!SysPara.VipNet || SysPara.LostNet)
                                {
                                    MessageBoxEx.Show(this, "VIP服务处于离线模式,无法查找会员", "", false);
                                    return;
                                }
                                // Control.Invoke below throws when the window handle does not
                                // exist yet, so the flow stops here instead.
                                if (!this.IsHandleCreated) return;

                                // Declared before the watchdog so its lambda captures the variable
                                // and sees the query thread once it is assigned on the UI thread.
                                Thread threadQuery = null;

                                // Watchdog thread that checks once a second. When the shared
                                // finish flag is true it aborts the query thread and closes the
                                // wait form; after 60 seconds it reports a timeout instead.
                                Thread t = new Thread(new ThreadStart(() =>
                                {
                                    DateTime dtnow = DateTime.Now;
                                    while (true)
                                    {
                                        if (finish)
                                        {
                                            if (threadQuery != null)
                                            {
                                                try
                                                {
                                                    threadQuery.Abort();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            CloseWait(frmwait);
                                            return;
                                        }

                                        // Strictly greater than 60, so with one-second sleeps the
                                        // timeout fires on the first check past 60 s. For example,
                                        // a check at 61 s fires and one at exactly 60 s does not.
                                        if ((DateTime.Now - dtnow).TotalSeconds > 60)//大于60秒
                                        {
                                            try
                                            {
                                                MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。", "", false);
                                                if (threadQuery != null)
                                                {
                                                    try
                                                    {
                                                        threadQuery.Abort();
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                                // Sets finish itself so any other code polling the
                                                // flag also sees the search as ended.
                                                finish = true;
                                                CloseWait(frmwait);
                                            }
                                            catch
                                            { }
                                            return;
                                        }
                                        Thread.Sleep(1000);
                                    }
                                }))
                                { IsBackground = true };
                                // Started before frmwait is assigned; CloseWait reads the field
                                // each time it runs, so it closes the form created on the next
                                // line.
                                t.Start();
                                frmwait = new FrmWait("加载中，请稍等...");
                                // Same search parameters as GetVipFromFaceId, but the result is
                                // handled by QueryVipInfo on its own thread.
                                SechParam sechparam = new SechParam();
                                sechparam.querType = "faceid";
                                sechparam.querValue = vpayfaceId;
                                sechparam.isAllowLastSearch = true;
                                // Invoke creates and starts the query thread on the UI thread and
                                // blocks this Task until that is done, so threadQuery is set
                                // before the dialog opens.
                                this.Invoke(new ThreadStart(delegate
                                {
                                    threadQuery = new Thread(new ThreadStart(() =>
                                    {
                                        QueryVipInfo(sechparam);
                                    }));
                                    threadQuery.IsBackground = true;
                                    threadQuery.Start();
                                }));

                                // ShowDialog blocks this Task until CloseWait closes the form; it
                                // is skipped if the form was already disposed.
                                if (frmwait != null && !frmwait.IsDisposed)
                                {
                                    frmwait.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("人脸识别失败,原因：" + result.ret_info, "", false);
                            Log.WriteLog(this.GetType(), "人脸识别失败,原因：" + result.ret_info);
                        }
                    });
                }
                else if (state == VipState.Edit)
                {
                    Log.OperLog("人脸识别-人脸编辑");
                    if (objVipInfo != null)
                    {
                        // A null or empty faceid becomes "", otherwise the stored ID is trimmed.
                        vpayfaceId = string.IsNullOrEmpty(objVipInfo.faceid) ? "" : objVipInfo.faceid.Trim();
                        if (vpayfaceId != "")
                        {
                            Log.OperLog("人脸识别-人脸编辑 旧人脸ID：" + vpayfaceId);
                            // Button2 (No) is the default, so pressing Enter keeps the existing
                            // face; answering No leaves vpayfaceId non-empty and leads to the
                            // "already registered" message.
                            if (MessageBoxEx.ShowQuestion(this, "会员已经注册了人脸,是否重新注册？",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                Log.OperLog("人脸识别-人脸编辑 会员已经注册了人脸,重新注册");
                                vpayfaceId = "";
                            }
                        }
                        if (vpayfaceId == "")
                        {
                            // Registration payload taken from the loaded member; age and sex are
                            // always sent as 0.
                            var vipInfoParam = new AIFaceVipInfoParam();
                            vipInfoParam.type_id = objVipInfo.viptype_no;
                            vipInfoParam.vip_age = 0;
                            vipInfoParam.vip_bithday = objVipInfo.birth_date;
                            vipInfoParam.vip_name = objVipInfo.vip_name;
                            vipInfoParam.vip_no = objVipInfo.vip_no;
                            vipInfoParam.vip_phone = objVipInfo.vip_tel;
                            vipInfoParam.vip_sex = 0;
                            Task.Factory.StartNew(() =>
                                {
                                    var result = vPayController.AIFaceRegister(vpay, vipInfoParam, payInfo.bwPayVer);
                                    // Both codes "1" and "2" count as success here and in the
                                    // other register calls, with the ID read from ret_data.
                                    if (result.ret_code == "1" || result.ret_code == "2")
                                    {
                                        vpayfaceId = SysPara.softid + "_" + result.ret_data;
                                        Log.OperLog("人脸识别-人脸编辑 新人脸ID：" + vpayfaceId);
                                        // Checks which members already own the new ID before it is
                                        // kept.
                                        List<vip_infoResult> vipList = GetVipFromFaceId(vpayfaceId);
                                        if (vipList.Count > 0)
                                        {
                                            // The ID is kept when this member is in the list. If
                                            // only other members hold it, it is cleared, yet
                                            // UpdateVipInfo still runs. For example, an ID bound
                                            // to V002 while editing V001 is cleared.
                                            var vip = vipList.Find(p => p.vip_no == objVipInfo.vip_no);
                                            if (vip == null)//不为空绑定了别的会员
                                            {
                                                Log.OperLog("人脸识别-人脸编辑 人脸ID：" + vpayfaceId + "已绑定会员" + string.Join(",", vipList.Select(p => p.vip_no).ToArray()) + "，无法绑定别的会员");
                                                vpayfaceId = string.Empty;
                                                MessageBoxEx.Show("此人脸已绑定会员:" + string.Join(",", vipList.Select(p => p.vip_no).ToArray()) + "，无法绑定别的会员",
                                                   "", false);
                                                Log.WriteDebug("此人脸已绑定会员:" + string.Join(",", vipList.Select(p => p.vip_no).ToArray()) + "，无法绑定别的会员");
                                            }
                                        }
                                        Log.OperLog("人脸识别-人脸编辑 人脸ID：" + vpayfaceId + "更新到数据库");
                                        UpdateVipInfo();
                                    }

                                    else
                                    {
                                        MessageBoxEx.Show("人脸注册失败,原因：" + result.ret_info, "", false);
                                        Log.WriteLog(this.GetType(), "人脸注册失败,原因：" + result.ret_info);
                                    }
                                });
                        }
                        else
                        {
                            MessageBoxEx.Show("会员已经注册了人脸，无须再注册", "", false);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("没有会员信息注册人脸", "", false);
                    }
                }
                else if (state == VipState.Insert)
                {
                    // Insert reads unsaved form inputs instead of objVipInfo. With no type
                    // selected, SelectedValue.ToString() throws and the outer catch logs it.
                    var vipInfoParam = new AIFaceVipInfoParam();
                    vipInfoParam.type_id = this.cmbVipType.SelectedValue.ToString();
                    vipInfoParam.vip_age = 0;
                    // The birthday is sent formatted as yyyy-MM-dd, e.g. 1990-05-01.
                    vipInfoParam.vip_bithday = dtpBirthday.Value.ToString("yyyy-MM-dd");
                    vipInfoParam.vip_name = ((BWTextBoxEx)this.txtVipName).InputText.TrimStart().TrimEnd();
                    vipInfoParam.vip_no = this.txtVipNo.Text.TrimStart().TrimEnd();
                    vipInfoParam.vip_phone = this.txtVipTel.Text;
                    vipInfoParam.vip_sex = 0;
                    //这里需要校验vipno和name不能为空
                    if (vipInfoParam.vip_no == "" || vipInfoParam.vip_name == "")
                    {
                        MessageBoxEx.Show("请先录入会员卡号和名称再注册人脸", "", false);
                        return;
                    }


                    Task.Factory.StartNew(() =>
                    {
                        var result = vPayController.AIFaceRegister(vpay, vipInfoParam, payInfo.bwPayVer);
                        if (result.ret_code == "1" || result.ret_code == "2")
                        {
                            vpayfaceId = SysPara.softid + "_" + result.ret_data;
                            Log.OperLog("会员新增 人脸识别 人脸ID：" + vpayfaceId);
                            // Any existing binding rejects the ID, since a member still being
                            // created cannot own it yet. On success the ID simply stays in
                            // vpayfaceId.
                            List<vip_infoResult> vipList = GetVipFromFaceId(vpayfaceId);
                            if (vipList.Count > 0)
                            {
                                Log.OperLog("会员新增 人脸识别 人脸ID：" + vpayfaceId + "已绑定会员" + string.Join(",", vipList.Select(p => p.vip_no).ToArray()) + "，无法绑定别的会员");
                                vpayfaceId = string.Empty;
                                MessageBoxEx.Show("此人脸已绑定会员:" + string.Join(",", vipList.Select(p => p.vip_no).ToArray()) + "，无法绑定别的会员",
                                "", false);
                                Log.WriteDebug("此人脸已绑定会员:" + string.Join(",", vipList.Select(p => p.vip_no).ToArray()) + "，无法绑定别的会员");
                            }

                        }
                        else
                        {
                            MessageBoxEx.Show("人脸注册失败,原因：" + result.ret_info, "", false);
                            Log.WriteLog(this.GetType(), "人脸注册失败,原因：" + result.ret_info);
                        }

                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Returns the members bound to faceId via bizVipinfo.Select. The list is empty when the
        /// query fails, returns no data, deserialises to null or throws (the exception is logged);
        /// it is never null.
        /// </summary>
        public List<vip_infoResult> GetVipFromFaceId(string faceId)
        {
            List<vip_infoResult> list = new List<vip_infoResult>();
            SechParam param = new SechParam();
            param.querType = "faceid";
            param.querValue = faceId;
            param.isAllowLastSearch = true;
            try
            {
                Result resultData = bizVipinfo.Select(param);
                if (resultData.bResult && resultData.oResult != null)
                {
                    // The result object is turned into JSON text with ToStringEx(false) and then
                    // deserialised into the member list.
                    list = JsonHelp.ToObject<List<vip_infoResult>>(resultData.oResult.ToStringEx(false));
                    if (list == null) list = new List<vip_infoResult>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return list;
        }

        private void lblNeedpayAmt_Click(object sender, EventArgs e)
        {
            // Opens only in Query state, when the Isshowfk setting is on and SysPara.Net is true.
            if (state == VipState.Query && SysPara.Instance.setupOpSet.Isshowfk && SysPara.Net)
            {
                FrmNeedpayDetail frm = new FrmNeedpayDetail(this.txtVipNo.Text);
                frm.Location = this.Location;
                // This form gives up TopMost so the detail form can show above it, and is set back
                // to true after the dialog closes, whatever it was before.
                this.TopMost = false;
                frm.TopMost = true;
                frm.ShowDialog();
                this.TopMost = true;
            }
        }
        /// <summary>
        /// Works only on a loaded member and sends the same payload fields as the Edit flow. It
        /// starts a face call on a Task, then without waiting clears the stored ID and saves on the
        /// current thread.
        /// </summary>
        private void btnDelFace_Click(object sender, EventArgs e)
        {
            //非人脸会员
            if (BizSystem.GetValue(SysIds.IsFaceVip, false) != "1") return;
            try
            {
                if (objVipInfo != null)
                {
                    Log.OperLog("人脸识别-人脸删除");
                    VPayParam vpay = new VPayParam(0);
                    SetupPayInfo payInfo = BizPay.GetPayInfo();
                    var vipInfoParam = new AIFaceVipInfoParam();
                    vipInfoParam.type_id = objVipInfo.viptype_no;
                    vipInfoParam.vip_age = 0;
                    vipInfoParam.vip_bithday = objVipInfo.birth_date;
                    vipInfoParam.vip_name = objVipInfo.vip_name;
                    vipInfoParam.vip_no = objVipInfo.vip_no;
                    vipInfoParam.vip_phone = objVipInfo.vip_tel;
                    vipInfoParam.vip_sex = 0;
                    Task.Factory.StartNew(() =>
                    {
                        var result = vPayController.AIFaceRegister(vpay, vipInfoParam, payInfo.bwPayVer);
                        if (result.ret_code == "1" || result.ret_code == "2")
                        {
                            // On success the Task stores the returned ID and saves again through
                            // Invoke on the UI thread.
                            vpayfaceId = SysPara.softid + "_" + result.ret_data;
                            Log.OperLog("人脸识别-人脸编辑 新人脸ID：" + vpayfaceId);
                            Log.OperLog("人脸识别-人脸编辑 人脸ID：" + vpayfaceId + "更新到数据库");
                            this.Invoke(new ThreadStart(() =>
                            {
                                UpdateVipInfo();
                            }));
                        }
                        else
                        {
                            MessageBoxEx.Show("人脸修改失败,原因：" + result.ret_info, "", false);
                            Log.WriteLog(this.GetType(), "人脸修改失败,原因：" + result.ret_info);
                        }
                    }
                        );
                    // The chained assignment empties both vpayfaceId and the member's faceid
                    // before UpdateVipInfo runs.
                    vpayfaceId = objVipInfo.faceid = string.Empty;
                    UpdateVipInfo();
                }
                else
                {
                    MessageBoxEx.Show("没有会员信息", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Designer components are released only on explicit disposal; the base class is disposed
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
