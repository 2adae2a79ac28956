/*
 * Wraps a native goods-recognition library (BWGoodsAICore) for the POS: initialising it from
 * system parameters, importing weighed items, identifying and re-identifying goods, and training
 * or deleting items. Each public method builds a Model.Result that starts as a failure. It flips
 * to success only on a native return code of 1, and exceptions are caught and logged rather than
 * rethrown. iniAi sets the shared flag Model.SysPara.IsAIInit to 1 only when initialisation
 * succeeds. Item IDs go to the library as text left-padded to four digits, the same form in
 * training and deletion.
 */
using System;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using System.Diagnostics;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.BLL
{
    public static class BizAI
    {
        /// <summary>
        /// 初始化AI
        /// </summary>
        public static Model.Result iniAi()
        {
            // The result stays a failure unless gai_init returns 1, so every early return below
            // reports failure.
            Model.Result ret = new Model.Result();
            ret.bResult = false;
            ret.errMsg = "AI初始化失败";
            string Type = Model.SysPara.Instance.SelScaleShow.AIType;
            // The camera port is taken from the text before the '、' separator, so an empty AIType
            // or one without the separator returns the generic failure before any native call.
            if (string.IsNullOrEmpty(Type) || Type.IndexOf('、') == -1)
                return ret;
            // "0、无" is the off setting; it gets its own message so a caller can tell "not enabled"
            // apart from "failed".
            if (Type == "0、无")
            {
                ret.bResult = false;
                ret.errMsg = "没有开启AI";
                return ret;
            }
            try
            {
                // For an AIType such as "1、name", Split gives "1" as the port passed to gai_init.
                string port =Type.Split('、')[0];
                // The native entry point takes every argument as a StringBuilder, so even fixed
                // values like the background colour are wrapped.
                StringBuilder comport = new StringBuilder();
                comport.Append(port);           //摄像头接口
                StringBuilder soft_id = new StringBuilder();
                soft_id.Append(Model.SysPara.softid);      //系统商ID
                StringBuilder shop_id = new StringBuilder();
                shop_id.Append(Model.SysPara.BranchNo);        //门店ID
                StringBuilder comp_id = new StringBuilder();
                // The machine number is padded to four characters, e.g. "7" becomes "0007"; longer
                // values pass unchanged.
                comp_id.Append(Model.SysPara.Jh.PadLeft(4, '0'));           //机号
                StringBuilder cash_id = new StringBuilder();
                cash_id.Append(Model.SysPara.operId);       //操作员
                StringBuilder bgcolor = new StringBuilder();
                bgcolor.Append("skyblue");       //背景色
                // A capacity of 1024 gives the native side room to write its error text, which is
                // read only in the failure branch.
                StringBuilder errinfo = new StringBuilder(1024);
                Log.WriteDebug("主窗口初始化AI");
                int aiinit = BWGoodsAICore.gai_init(comport, soft_id, shop_id, comp_id, cash_id, bgcolor, errinfo);
                Log.WriteDebug("AI初始化返回值：" + aiinit.ToString());
                // Only code 1 counts as success; any other code is put into errMsg together with
                // the errinfo text.
                switch (aiinit)
                {
                    case 1://成功
                        ret.bResult = true;
                        ret.errMsg = "初始化AI成功";
                        //初始化成功才能使用AI功能
                        Model.SysPara.IsAIInit = 1;
                        break;
                    default:
                        Log.WriteDebug("初始化AI失败" + aiinit.ToString());
                        ret.errMsg = string.Format("初始化AI失败:{0},原因：{1}", aiinit, errinfo.ToString());
                        ret.bResult = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                ret.errMsg = "初始化AI异常,原因：" + ex.Message;
                ret.bResult = false;
                Log.WriteLog(typeof(BizAI), "初始化AI异常,原因：" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 导入AI
        /// </summary>
        public static void ImportAI()
        {
            try
            {
                // Only import mode 1 leads to an import; any other mode is just logged.
                int ImportMode = BWGoodsAICore.gai_item_import_mode();
                Log.WriteDebug("获取导入模式：" + ImportMode.ToString());
                if (ImportMode == 1)
                {
                    //导入商品，不会覆盖，AI必须为初始化成功的状态
                    LoadAIItem();
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug("获取导入模式异常" + ex.Message);
            }
        }

        /// <summary>
        /// Exports the weighed item list and hands it to the native importer on a background task,
        /// while a modal wait dialog holds the UI until the task closes it.
        /// </summary>
        private static void LoadAIItem()
        {
            try
            {
                FrmWait wait = new FrmWait("正在导入AI商品，请稍后。。。");
                // The task is started before ShowDialog because ShowDialog blocks this thread
                // until the task's finally calls FormClose.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                      try
                      {
                        // Only when GetWeighItemList returns true is weighItemList.txt in the
                        // current directory passed to gai_item_import.
                        bool result = new BizItemInfo().GetWeighItemList();
                        if (result)
                        {
                            StringBuilder errinfo = new StringBuilder(1024);
                            StringBuilder filepath = new StringBuilder();
                            filepath.Append(System.Environment.CurrentDirectory + "\\weighItemList.txt");
                            int ImportRet = BWGoodsAICore.gai_item_import(filepath, errinfo);
                            // The import return code is only logged; nothing about it is reported
                            // to the caller.
                            Log.WriteDebug("AI导入返回：" + ImportRet.ToString());
                        }
                      }
                      finally
                      {
                        // Runs whether or not the export or import throws, so the dialog always closes.
                        wait.FormClose();
                      }
                    });
                // Blocks here until the background task closes the dialog.
                wait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteDebug("AI导入异常：" + ex.Message);
            }
        }

        /// <summary>
        /// AI识别
        /// </summary>
        public static Model.Result identify()
        {
            Model.Result ret = new Model.Result();
            ret.errMsg = "AI识别失败";
            ret.bResult = false;
            try
            {
                // The stopwatch is reset and restarted just before gai_identify, so the logged
                // milliseconds cover only the native call.
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                StringBuilder errinfo = new StringBuilder(1024);
                Log.WriteDebug("AI开始识别商品");
                Log.OperLog("AI开始训练前识别商品 ");
                sw.Reset();
                sw.Start();
                // The native return value is not read, and errinfo is not read after the call.
                BWGoodsAICore.gai_identify(errinfo);
                sw.Stop();
                Log.OperLog(string.Format("AI开始训练前识别商品,花费时间:{0}毫秒",sw.Elapsed.TotalMilliseconds));
                sw.Reset();
                Log.WriteDebug("AI结束识别商品");
            }
            catch (Exception ex)
            {
                ret.errMsg = "AI识别异常,原因：" + ex.Message;
                ret.bResult = false;
                Log.WriteLog(typeof(BizAI), "AI识别异常,原因：" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// AI重新识别
        /// </summary>
        public static Model.Result reidentify()
        {
            Model.Result ret = new Model.Result();
            ret.errMsg = "重新识别失败";
            ret.bResult = false;
            try
            {
                // Same timing pattern as identify: the restart just before gai_reidentify makes
                // the logged time cover only that call.
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                StringBuilder errinfo = new StringBuilder(1024);
                Log.WriteDebug("重新识别商品");
                Log.OperLog("AI开始重新识别商品");
                sw.Reset();
                sw.Start();
                BWGoodsAICore.gai_reidentify(errinfo);
                sw.Stop();
                Log.OperLog(string.Format("AI开始结束重新识别商品 花费时间:{0}毫秒", sw.Elapsed.TotalMilliseconds));
                sw.Reset();
                Log.WriteDebug("重新识别商品");
            }
            catch (Exception ex)
            {
                ret.errMsg = "重新识别异常,原因：" + ex.Message;
                ret.bResult = false;
                Log.WriteLog(typeof(BizAI), "重新识别异常,原因：" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// AI训练
        /// </summary>
        public static Model.Result gai_training(int item_id,string item_subno,string item_name)
        {
            Model.Result ret = new Model.Result();
            ret.errMsg = "AI训练失败";
            ret.bResult = false;
            // The stopwatch starts before the try, so the logged time covers building the buffers
            // as well as the native training call.
            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();
            try
            {
                StringBuilder errinfo = new StringBuilder(1024);
                StringBuilder itemIdSb = new StringBuilder();
                // The ID is padded to four digits, e.g. 42 becomes "0042", the same form delete
                // sends for the same int.
                itemIdSb.Append(item_id.ToString().PadLeft(4, '0'));
                StringBuilder itemNameSb = new StringBuilder();
                itemNameSb.Append(item_name);

                Log.WriteDebug(string.Format("开始训练商品ID【{0}】", item_id.ToString().PadLeft(4, '0')));
                Log.OperLog("开始训练商品ID:" + item_id.ToString().PadLeft(4, '0') + " ");
                // Success means a native return code of exactly 1.
                ret.bResult = BWGoodsAICore.gai_training(itemIdSb, itemNameSb, errinfo) == 1;
                sw.Stop();
                if (ret.bResult)
                {
                    Log.WriteDebug(string.Format("商品ID【{0}】训练成功",item_id.ToString().PadLeft(4, '0')));
                    Log.OperLog(string.Format("【AI学习训练】花费时间:{0}毫秒",sw.Elapsed.TotalMilliseconds));
                    ret.errMsg = "AI训练成功";
                }
                else
                {
                    ret.errMsg = "AI训练失败，原因："+ errinfo.ToStringEx();
                    Log.WriteDebug(string.Format("商品ID【{0}】训练失败,原因：{1}",item_id.ToString().PadLeft(4, '0'), errinfo.ToString()));
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizAI), ex);
                // item_subno is used only here, to name the item in the exception message.
                ret.errMsg = string.Format("商品训练失败,货号:【{0}】,名称：{1},原因：{2}", item_subno, item_name, ex.Message);
                Log.WriteLog(typeof(BizAI), string.Format("商品ID【{0}】训练失败,{1}", item_id.ToString().PadLeft(4, '0'), ex.Message));
            }
            return ret;
        }

        /// <summary>
        /// Removes an item's training by its four-digit padded ID; success only on native code 1,
        /// otherwise errinfo's text is appended to errMsg.
        /// </summary>
        public static Model.Result delete(int item_id)
        {
            Model.Result ret = new Model.Result();
            ret.errMsg = "AI删除训练失败";
            ret.bResult = false;
            try
            {
                StringBuilder errinfo = new StringBuilder(1024);
                StringBuilder itemIdSb = new StringBuilder();
                itemIdSb.Append(item_id.ToString().PadLeft(4, '0'));
                int ai_ret = BWGoodsAICore.gai_item_delete(itemIdSb, errinfo);
                if (ai_ret == 1)
                {
                    ret.errMsg = "AI删除训练成功";
                    ret.bResult = true;
                }
                else
                {
                    ret.errMsg = "AI删除训练失败,原因:"+ errinfo.ToStringEx();
                    ret.bResult = false;
                }  
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAI), ex);
                ret.errMsg = string.Format("商品删除训练,itemId:【{0}】,原因：{1}", item_id, ex.Message);
                Log.WriteLog(typeof(BizAI), string.Format("商品ID【{0}】删除失败,{1}", item_id, ex.Message));
            }
            return ret;
        }
    }
}
