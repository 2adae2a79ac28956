/*
 * Loads and saves the list of POS endpoints (ID, IP, port) as JSON in POSSET.json beside the
 * executable. GetPosAddress returns an empty list when the file is missing, and also when reading
 * or parsing it throws, in which case the exception is logged. SavePosAddress replaces the whole
 * file and logs write errors instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MILELOR.Utility;
using System.Windows.Forms;

namespace MILELOR.Food.Printer
{
    public class POSUntity
    {
        /// <summary>
        /// 获取POS地址
        /// </summary>
        /// <returns></returns>
        public List<POSSETMODEL> GetPosAddress()
        {
            List<POSSETMODEL> posList = new List<POSSETMODEL>();
            string file = Application.StartupPath + "\\POSSET.json";
            if (File.Exists(file))
            {
                try
                {
                    // The list from the file replaces the empty one made above. If the read or
                    // parse throws, the empty list is returned.
                    posList = JsonHelp.ToObject<List<POSSETMODEL>>(File.ReadAllText(file));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
            return posList;
        }
        /// <summary>
        /// 保存POS地址
        /// </summary>
        /// <param name="model"></param>
        public void SavePosAddress(List<POSSETMODEL> model)
        {
            if (model == null)
                model = new List<POSSETMODEL>();
            if (model.Count <= 0)
                model.Add(new POSSETMODEL() { ID = 1, IP = "127.0.0.1", Port = 7788 });
            try
            {
                string file = Application.StartupPath + "\\POSSET.json";
                string content = JsonHelp.ToString(model);
                File.WriteAllText(file, content);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
    }
    public class POSSETMODEL
    {
        public int ID { get; set; }
        /// <summary>
        /// These property defaults match the entry SavePosAddress writes for an empty list.
        /// </summary>
        public string IP { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 7788;
    }
}
